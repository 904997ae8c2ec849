/*
 * Turns the first worksheet of an .xlsx file or a .csv file into lesson rows, checks them against
 * each other and against the stored lessons, then inserts or updates Subject records. Both parsers
 * find columns by normalized header text rather than by position, through one shared mapping, and
 * both feed AddItem. AnalyzeForDuplicates must run between ParseFile and ExecuteImport, because it
 * sets each row's status, weekly hours and matched lesson ID, and ExecuteImport acts only on
 * those. Problems in single rows are stored on the row as an Error status and message. Only an
 * unsupported format, an unreadable file or a missing required column throws.
 */
using ClosedXML.Excel;
using CsvHelper;
using CsvHelper.Configuration;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;
using System.Globalization;
using System.IO;

namespace WelriFen.App.Services;

public class LessonImportService
{
    /// <summary>
    /// These are internal keys of the column map, not header texts; header texts are matched by the
    /// Is...Column checks below.
    /// </summary>
    private const string ColName = "Name";
    private const string ColShortName = "ShortName";
    private const string ColWeeklyHours = "WeeklyHours";
    private const string ColPlacementForm = "PlacementForm";

    private readonly IDataService _dataService;

    public LessonImportService(IDataService dataService)
    {
        _dataService = dataService;
    }

    public List<LessonImportItem> ParseFile(string filePath)
    {
        // The extension is lowercased, so .XLSX and .Csv are accepted too; .xls gets its own
        // message because the Excel reader here handles only .xlsx.
        var ext = Path.GetExtension(filePath).ToLowerInvariant();
        return ext switch
        {
            ".xlsx" => ParseExcelFile(filePath),
            ".csv" => ParseCsvFile(filePath),
            ".xls" => throw new NotSupportedException("Legacy .xls format is not supported. Please convert to .xlsx format."),
            _ => throw new NotSupportedException($"File format '{ext}' is not supported. Use .xlsx or .csv files.")
        };
    }

    private List<LessonImportItem> ParseExcelFile(string filePath)
    {
        using var workbook = new XLWorkbook(filePath);
        var worksheet = workbook.Worksheet(1);

        // Headers keep their 1-based sheet column numbers, which row.Cell takes later; CellsUsed
        // skips blank header cells, so gaps in the header row do not shift the mapping.
        var headers = worksheet.Row(1).CellsUsed()
            .Select(c => (c.Address.ColumnNumber, c.GetFormattedString()))
            .ToList();
        var columnMap = MapHeaderColumns(headers);
        ValidateColumnMap(columnMap);

        var items = new List<LessonImportItem>();
        // Skip(1) drops the header row; row.RowNumber() keeps the sheet's own numbering for
        // messages, even though RowsUsed leaves out empty rows.
        foreach (var row in worksheet.RowsUsed().Skip(1))
        {
            // An unmapped optional column, such as ShortName, reads as an empty string instead of
            // failing.
            string Get(string key) => columnMap.TryGetValue(key, out int col) ? row.Cell(col).GetFormattedString().Trim() : "";
            AddItem(items, row.RowNumber(), Get(ColName), Get(ColShortName), Get(ColWeeklyHours), Get(ColPlacementForm));
        }

        return items;
    }

    private List<LessonImportItem> ParseCsvFile(string filePath)
    {
        // DetectDelimiter lets both comma- and semicolon-separated files work, and the two null
        // handlers stop CsvHelper from throwing on short rows or stray quotes.
        var config = new CsvConfiguration(CultureInfo.InvariantCulture)
        {
            DetectDelimiter = true,
            MissingFieldFound = null,
            BadDataFound = null
        };

        using var reader = new StreamReader(filePath);
        using var csv = new CsvReader(reader, config);

        // Read and then ReadHeader must be called in this order before any record, because
        // CsvHelper first reads the header as an ordinary record.
        if (!csv.Read() || !csv.ReadHeader() || csv.HeaderRecord == null)
            throw new InvalidOperationException("The file is empty or has no header row.");

        // CSV headers are paired with 0-based field indexes, unlike the 1-based Excel columns;
        // each index is only used with the reader it came from.
        var headers = csv.HeaderRecord.Select((h, i) => (i, h)).ToList();
        var columnMap = MapHeaderColumns(headers);
        ValidateColumnMap(columnMap);

        var items = new List<LessonImportItem>();
        // This starts at 1 for the header, so the first data record is reported as row 2; it
        // counts records read, not physical lines.
        int rowNumber = 1;
        while (csv.Read())
        {
            rowNumber++;
            string Get(string key) => columnMap.TryGetValue(key, out int col) ? (csv.GetField(col) ?? "").Trim() : "";
            AddItem(items, rowNumber, Get(ColName), Get(ColShortName), Get(ColWeeklyHours), Get(ColPlacementForm));
        }

        return items;
    }

    private static void AddItem(List<LessonImportItem> items, int rowNumber, string name, string shortName, string weeklyHours, string placementForm)
    {
        // A row is dropped only when all four fields are blank; a row with only a short name still
        // becomes an item and is rejected later for its missing name.
        if (string.IsNullOrWhiteSpace(name) && string.IsNullOrWhiteSpace(shortName) && string.IsNullOrWhiteSpace(weeklyHours) && string.IsNullOrWhiteSpace(placementForm))
            return;

        // Spaces are removed from the placement form, so "2 + 2" is stored as "2+2"; the callers
        // have already trimmed the other fields.
        items.Add(new LessonImportItem
        {
            RowNumber = rowNumber,
            Name = name,
            ShortName = shortName,
            WeeklyHoursText = weeklyHours,
            PlacementForm = placementForm.Replace(" ", "")
        });
    }

    private static void ValidateColumnMap(Dictionary<string, int> columnMap)
    {
        // Only Name and PlacementForm are required; ShortName and WeeklyHours may be absent, and
        // their values then read as empty.
        if (!columnMap.ContainsKey(ColName))
            throw new InvalidOperationException("Required column not found. Expected: 'Lesson Name', 'Lesson', 'Name', 'Subject', 'Ders', etc.");
        // The placement form is required on every row, and weekly hours can be derived from it.
        if (!columnMap.ContainsKey(ColPlacementForm))
            throw new InvalidOperationException("Required column not found. Expected 'Placement Form' (e.g. 2+2).");
    }

    private static Dictionary<string, int> MapHeaderColumns(IEnumerable<(int ColumnNumber, string Header)> headers)
    {
        var columnMap = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        foreach (var (colNum, rawHeader) in headers)
        {
            // Normalizing lowercases the text and strips every character that is not a letter or
            // digit, so "Lesson Name", "lesson_name" and "LESSON-NAME" all become "lessonname"; a
            // header made only of symbols becomes empty and is skipped.
            var header = Normalize(rawHeader);
            if (header.Length == 0) continue;

            // Order matters because the name test accepts anything containing "name". "Short Name"
            // is caught as a short name first, and "weeklyhours" as hours, while "Lesson Name"
            // falls through to Name.
            string? key = IsShortNameColumn(header) ? ColShortName
                : IsPlacementFormColumn(header) ? ColPlacementForm
                : IsWeeklyHoursColumn(header) ? ColWeeklyHours
                : IsNameColumn(header) ? ColName
                : null;

            // The first matching header wins; a later column with the same role is ignored rather
            // than overwriting it.
            if (key != null && !columnMap.ContainsKey(key))
                columnMap[key] = colNum;
        }

        return columnMap;
    }

    private static string Normalize(string header)
        => new string((header ?? "").ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray());

    private static bool IsShortNameColumn(string h)
        => h == "short" || h == "abbr" || h == "code" || h == "kisa" || h == "kisaad" || h == "kisaltma"
        || h == "shortname" || h.Contains("shortname")
        || h == "abbreviation" || h.Contains("abbreviation")
        || h == "kisaad" || h.Contains("kisaad");

    private static bool IsPlacementFormColumn(string h)
        => h == "pf" || h == "form" || h == "placement" || h.Contains("placement") || h == "yerlesim" || h.Contains("yerlesim") || h == "dagilim" || h.Contains("dagilim");

    private static bool IsWeeklyHoursColumn(string h)
        => h == "wlh" || h == "hours" || h == "hour" || h == "saat" || h.Contains("weekly") || h.Contains("hours") || h.Contains("haftalik") || h.Contains("derssaati");

    private static bool IsNameColumn(string h)
        => h == "name" || h == "lesson" || h == "subject" || h == "ders" || h == "ad" || h == "adi" || h.Contains("lessonname") || h.Contains("subjectname") || h.Contains("dersadi") || h.Contains("name");

    public void AnalyzeForDuplicates(List<LessonImportItem> items)
    {
        // Stored lessons are keyed by trimmed, lowercased name; if several share a key, rows will
        // update the first one returned.
        var existingLessons = (_dataService.GetLessons() ?? new List<Subject>())
            .GroupBy(l => GetLessonKey(l.Name))
            .ToDictionary(g => g.Key, g => g.First());

        // This maps a lesson key to the row that first claimed it. Only rows that passed every
        // earlier check are entered, so a rejected row never makes a later valid row of the same
        // name a duplicate.
        var seenInFile = new Dictionary<string, int>();
        // This blank Subject serves only to call the placement-form helpers on each row's text.
        var checker = new Subject();

        foreach (var item in items)
        {
            if (string.IsNullOrWhiteSpace(item.Name))
            {
                SetError(item, "Lesson name is required");
                continue;
            }

            // Blank hours are allowed and give null, and the total then comes from the placement
            // form; non-blank text that fails to parse is an error.
            int? parsedHours = ParseHours(item.WeeklyHoursText);
            if (!string.IsNullOrWhiteSpace(item.WeeklyHoursText) && parsedHours == null)
            {
                SetError(item, $"Invalid weekly hours '{item.WeeklyHoursText}'");
                continue;
            }

            if (string.IsNullOrWhiteSpace(item.PlacementForm))
            {
                SetError(item, "Placement form is required (e.g. 2+2)");
                continue;
            }

            if (!checker.IsValidPlacementForm(item.PlacementForm))
            {
                SetError(item, $"Invalid placement form '{item.PlacementForm}' (expected e.g. 2+3+1)");
                continue;
            }

            // Example: hours text "4" with form "2+2" passes only if GetPlacementFormValue returns
            // 4; with blank hours, the row simply takes that value.
            int formHours = checker.GetPlacementFormValue(item.PlacementForm);
            if (parsedHours != null && parsedHours.Value != formHours)
            {
                SetError(item, $"Weekly hours ({parsedHours}) do not match placement form total ({formHours})");
                continue;
            }
            item.WeeklyHours = parsedHours ?? formHours;
            // The text is rewritten as a plain integer, so "4,0" becomes "4" for display.
            item.WeeklyHoursText = item.WeeklyHours.ToString();

            var key = GetLessonKey(item.Name);
            if (seenInFile.TryGetValue(key, out int firstRow))
            {
                SetError(item, $"Duplicate of row {firstRow} in file");
                continue;
            }
            seenInFile[key] = item.RowNumber;

            if (existingLessons.TryGetValue(key, out var existing))
            {
                item.Status = ImportStatus.Update;
                item.ExistingLessonId = existing.Id;
                item.Message = $"Will update existing (ID: {existing.Id})";
            }
            else
            {
                item.Status = ImportStatus.New;
                item.Message = "Will be inserted as new";
            }
        }
    }

    private static void SetError(LessonImportItem item, string message)
    {
        item.Status = ImportStatus.Error;
        item.Message = message;
    }

    private static int? ParseHours(string? text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        // A comma is treated as the decimal separator, and the value must then be a positive whole
        // number: "3" and "3,0" give 3, while "2.5", "0" and "-1" give null.
        var normalized = text.Trim().Replace(',', '.');
        if (double.TryParse(normalized, NumberStyles.Float, CultureInfo.InvariantCulture, out var value)
            && value > 0 && Math.Floor(value) == value)
        {
            return (int)value;
        }
        return null;
    }

    /// <summary>
    /// The same key is used for stored lessons and file rows, so "Math " and "math" are the same
    /// lesson.
    /// </summary>
    private static string GetLessonKey(string? name) => (name ?? "").Trim().ToLowerInvariant();

    public ImportResult ExecuteImport(List<LessonImportItem> items)
    {
        var result = new ImportResult();
        // Lessons are reloaded and indexed by Id, so an update writes onto the current stored
        // object; if the ID saved during analysis is no longer present, the row is neither updated
        // nor counted.
        var existingLessons = (_dataService.GetLessons() ?? new List<Subject>()).ToDictionary(l => l.Id);

        // Each row runs in its own try block, so one failed insert or update is recorded with its
        // row number and the remaining rows still go ahead.
        foreach (var item in items.Where(i => i.Status != ImportStatus.Error))
        {
            try
            {
                if (item.Status == ImportStatus.New)
                {
                    var subject = new Subject(item.Name.Trim(), item.ShortName.Trim(), item.WeeklyHours, item.PlacementForm);
                    _dataService.InsertItem(subject);
                    result.InsertedCount++;
                }
                else if (item.Status == ImportStatus.Update)
                {
                    if (item.ExistingLessonId.HasValue && existingLessons.TryGetValue(item.ExistingLessonId.Value, out var subject))
                    {
                        subject.Name = item.Name.Trim();
                        // A blank short name keeps the stored one, while the name, hours and
                        // placement form are overwritten.
                        if (!string.IsNullOrWhiteSpace(item.ShortName))
                            subject.ShortName = item.ShortName.Trim();
                        subject.WeeklyHours = item.WeeklyHours;
                        subject.PlacementForm = item.PlacementForm;
                        _dataService.UpdateItem(subject);
                        result.UpdatedCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrorCount++;
                result.Errors.Add($"Row {item.RowNumber}: {ex.Message}");
            }
        }

        // Rows rejected by analysis are added after the loop, so ErrorCount covers them as well as
        // the exceptions, while Errors lists only the exception messages.
        result.ErrorCount += items.Count(i => i.Status == ImportStatus.Error);
        return result;
    }
}
