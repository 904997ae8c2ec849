/*
 * Reads teacher rows from a .csv file or from the first sheet of an .xlsx file, labels each row as
 * new, update or error against the stored teachers, and writes the non-error rows through
 * IDataService. The status and result types declared here are also used by the lesson import. The
 * two parsers match headers differently: CSV goes through the CsvHelper class map with exact
 * aliases, and Excel through substring patterns in MapHeaderColumns. Items start with status New,
 * so AnalyzeForDuplicates has to run before ExecuteImport; otherwise every row is sent for
 * insertion.
 */
using System.Globalization;
using System.IO;
using ClosedXML.Excel;
using CsvHelper;
using CsvHelper.Configuration;
using WelriFen.DAL2;
using WelriFen.DAL2.Models;

namespace WelriFen.App.Services;

/// <summary>
/// Holds one parsed row: the three file fields, plus the status, message and matched teacher ID
/// that AnalyzeForDuplicates fills in.
/// </summary>
public class TeacherImportItem
{
    public string Name { get; set; } = "";
    public string TeacherBranch { get; set; } = "";
    public string? EducationBranch { get; set; }
    public int RowNumber { get; set; }
    /// <summary>
    /// This defaults to New, the first enum member, until analysis sets it.
    /// </summary>
    public ImportStatus Status { get; set; }
    public string Message { get; set; } = "";
    public int? ExistingTeacherId { get; set; }
}

/// <summary>
/// ExecuteImport skips Error rows and only counts them; New and Update choose between insert and
/// update.
/// </summary>
public enum ImportStatus
{
    New,
    Update,
    Error
}

/// <summary>
/// ErrorCount adds analysis errors to exceptions raised during import, while Errors holds only the
/// exception messages with their row numbers.
/// </summary>
public class ImportResult
{
    public int InsertedCount { get; set; }
    public int UpdatedCount { get; set; }
    public int ErrorCount { get; set; }
    public List<string> Errors { get; set; } = new();
}

public class TeacherImportService
{
    private readonly IDataService _dataService;

    public TeacherImportService(IDataService dataService)
    {
        _dataService = dataService;
    }

    public List<TeacherImportItem> ParseFile(string filePath)
    {
        var extension = Path.GetExtension(filePath).ToLowerInvariant();
        return extension switch
        {
            ".csv" => ParseCsvFile(filePath),
            ".xlsx" => ParseExcelFile(filePath),
            ".xls" => throw new NotSupportedException("Legacy .xls format is not supported. Please convert to .xlsx format."),
            _ => throw new NotSupportedException($"File format '{extension}' is not supported. Use .csv or .xlsx files.")
        };
    }

    private List<TeacherImportItem> ParseCsvFile(string filePath)
    {
        var items = new List<TeacherImportItem>();
        // Headers are lowercased and have spaces removed before they are matched against the class
        // map aliases, so "Teacher Name" matches "teachername"; underscores are kept, unlike in
        // the Excel path. With HeaderValidated and MissingFieldFound set to null, absent headers
        // and short rows do not throw.
        var config = new CsvConfiguration(CultureInfo.InvariantCulture)
        {
            HeaderValidated = null,
            MissingFieldFound = null,
            PrepareHeaderForMatch = args => args.Header.ToLowerInvariant().Replace(" ", "")
        };

        using var reader = new StreamReader(filePath);
        using var csv = new CsvReader(reader, config);
        csv.Context.RegisterClassMap<TeacherImportMap>();

        // Records are numbered from 2 because the header is row 1. This path neither checks
        // required columns nor filters rows itself, so empty names are left for analysis to flag.
        int rowNumber = 1;
        foreach (var record in csv.GetRecords<TeacherImportItem>())
        {
            record.RowNumber = ++rowNumber;
            items.Add(record);
        }

        return items;
    }

    private List<TeacherImportItem> ParseExcelFile(string filePath)
    {
        var items = new List<TeacherImportItem>();

        using var workbook = new XLWorkbook(filePath);
        var worksheet = workbook.Worksheet(1);
        var headerRow = worksheet.Row(1);

        // Unlike the CSV path, a missing Name or TeacherBranch column stops the whole Excel
        // import; EducationBranch is optional.
        var columnMap = MapHeaderColumns(headerRow);
        if (!columnMap.ContainsKey("Name"))
            throw new InvalidOperationException("Required column not found. Expected: 'Teacher Name', 'Name', 'Full Name', 'Ad', 'Isim', etc.");
        if (!columnMap.ContainsKey("TeacherBranch"))
            throw new InvalidOperationException("Required column not found. Expected: 'Branch', 'Subject', 'Department', 'Brans', 'Ders', etc.");

        var dataRows = worksheet.RowsUsed().Skip(1);
        // The sheet's own row numbers are reported, so blank rows in between are counted.
        foreach (var row in dataRows)
        {
            var item = new TeacherImportItem
            {
                RowNumber = row.RowNumber(),
                Name = GetCellValue(row, columnMap, "Name"),
                TeacherBranch = GetCellValue(row, columnMap, "TeacherBranch"),
                EducationBranch = GetCellValue(row, columnMap, "EducationBranch")
            };

            // A row is kept if it has a name or a branch, so a row with only an education value is
            // dropped.
            if (!string.IsNullOrWhiteSpace(item.Name) || !string.IsNullOrWhiteSpace(item.TeacherBranch))
                items.Add(item);
        }

        return items;
    }

    private Dictionary<string, int> MapHeaderColumns(IXLRow headerRow)
    {
        var columnMap = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        foreach (var cell in headerRow.CellsUsed())
        {
            // Header text is trimmed, lowercased and stripped of spaces and underscores, so
            // "Teacher_Name" and "Teacher Name" both become "teachername"; for each role, the
            // first matching column wins.
            var header = (cell.Value.ToString()?.Trim() ?? "").ToLowerInvariant().Replace(" ", "").Replace("_", "");
            // The else-if chain gives one header one role, with name checked first; a header that
            // names a branch or an education, such as "subjectname", is not taken as Name.
            if (IsNameColumn(header) && !columnMap.ContainsKey("Name"))
                columnMap["Name"] = cell.Address.ColumnNumber;
            else if (IsBranchColumn(header) && !columnMap.ContainsKey("TeacherBranch"))
                columnMap["TeacherBranch"] = cell.Address.ColumnNumber;
            else if (IsEducationColumn(header) && !columnMap.ContainsKey("EducationBranch"))
                columnMap["EducationBranch"] = cell.Address.ColumnNumber;
        }

        return columnMap;
    }

    /// <summary>
    /// Besides matching a pattern, a name header must not also pass the branch or education test,
    /// so "teacherbranch", which contains "teacher", is left for the branch column.
    /// </summary>
    private static bool IsNameColumn(string header)
    {
        var patterns = new[] { "teachername", "name", "fullname", "teacher", "ad", "isim", "adi", "ogretmenad" };
        // Matching is by substring, but the short patterns "ad" and "adi" must be the whole header,
        // as in the CSV map, or any header containing those letters, such as "grade", would match.
        return patterns.Any(p => header == p || (p.Length > 3 && header.Contains(p)))
            && !IsBranchColumn(header) && !IsEducationColumn(header);
    }

    /// <summary>
    /// Examples: "Department" maps here, and so does "Ders Adi", because "dersadi" contains "ders"
    /// and is not an exact "adi".
    /// </summary>
    private static bool IsBranchColumn(string header)
    {
        var patterns = new[] { "teacherbranch", "branch", "subject", "specialization", "department", "field", "expertise", "brans", "ders", "alan" };
        // "educationbranch" contains "branch" but names the education column.
        return patterns.Any(p => header == p || header.Contains(p)) && !IsEducationColumn(header);
    }

    /// <summary>
    /// Any header containing one of these words counts, so "schoolname" is an education column and
    /// the name and branch checks exclude it.
    /// </summary>
    private static bool IsEducationColumn(string header)
    {
        var patterns = new[] { "educationbranch", "education", "degree", "university", "school", "background", "qualification", "egitim", "okul", "universite" };
        return patterns.Any(p => header == p || header.Contains(p));
    }

    private string GetCellValue(IXLRow row, Dictionary<string, int> columnMap, string columnName)
    {
        // Only EducationBranch can be unmapped here, because the other two columns are required;
        // an unmapped column reads as an empty string.
        if (!columnMap.TryGetValue(columnName, out int colIndex))
            return "";
        return row.Cell(colIndex).Value.ToString()?.Trim() ?? "";
    }

    public void AnalyzeForDuplicates(List<TeacherImportItem> items)
    {
        // Stored teachers are keyed by name and branch together; if several share a key, the first
        // one returned is used.
        var existingTeachers = (_dataService.GetTeachers() ?? new List<Teacher>())
            .GroupBy(t => GetTeacherKey(t.Name, t.TeacherBranch))
            .ToDictionary(g => g.Key, g => g.First());

        // Only rows that pass the name and branch checks are recorded here, each keeping the row
        // number of its first occurrence for the message.
        var seenInFile = new Dictionary<string, int>();

        foreach (var item in items)
        {
            if (string.IsNullOrWhiteSpace(item.Name))
            {
                item.Status = ImportStatus.Error;
                item.Message = "Name is required";
                continue;
            }
            if (string.IsNullOrWhiteSpace(item.TeacherBranch))
            {
                item.Status = ImportStatus.Error;
                item.Message = "Teacher Branch is required";
                continue;
            }

            var key = GetTeacherKey(item.Name, item.TeacherBranch);
            // A second row for the same teacher would insert or update it twice.
            if (seenInFile.TryGetValue(key, out int firstRow))
            {
                item.Status = ImportStatus.Error;
                item.Message = $"Duplicate of row {firstRow} in file";
                continue;
            }
            seenInFile[key] = item.RowNumber;

            if (existingTeachers.TryGetValue(key, out var existing))
            {
                item.Status = ImportStatus.Update;
                item.ExistingTeacherId = existing.Id;
                item.Message = $"Will update existing (ID: {existing.Id})";
            }
            else
            {
                item.Status = ImportStatus.New;
                item.Message = "Will be inserted as new";
            }
        }
    }

    private static string GetTeacherKey(string name, string branch)
    {
        // The trimmed, lowercased name and branch are joined by a bar: name " T1" with branch
        // "Math" gives "t1|math", so the same name under two branches counts as two teachers.
        var n = (name ?? "").Trim().ToLowerInvariant();
        var b = (branch ?? "").Trim().ToLowerInvariant();
        return n + "|" + b;
    }

    public ImportResult ExecuteImport(List<TeacherImportItem> items)
    {
        var result = new ImportResult();

        // Rows are handled one by one in separate try blocks, so an exception is recorded with its
        // row number and does not stop the others.
        foreach (var item in items.Where(i => i.Status != ImportStatus.Error))
        {
            try
            {
                if (item.Status == ImportStatus.New)
                {
                    // A blank education value is stored as null rather than as an empty string.
                    var teacher = new Teacher
                    {
                        Name = item.Name.Trim(),
                        TeacherBranch = item.TeacherBranch.Trim(),
                        EducationBranch = string.IsNullOrWhiteSpace(item.EducationBranch) ? null : item.EducationBranch.Trim()
                    };
                    _dataService.InsertItem(teacher);
                    result.InsertedCount++;
                }
                else if (item.Status == ImportStatus.Update)
                {
                    // The teacher is fetched again by the ID found during analysis; if it is gone,
                    // the row is skipped without being counted.
                    if (item.ExistingTeacherId.HasValue)
                    {
                        var existing = _dataService.GetTeacher(item.ExistingTeacherId.Value);
                        if (existing != null)
                        {
                            // Name and branch take the file's casing, which may differ from the
                            // stored casing because matching ignored case; a blank education value
                            // clears the stored one.
                            existing.Name = item.Name.Trim();
                            existing.TeacherBranch = item.TeacherBranch.Trim();
                            existing.EducationBranch = string.IsNullOrWhiteSpace(item.EducationBranch) ? null : item.EducationBranch.Trim();
                            _dataService.UpdateItem(existing);
                            result.UpdatedCount++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ErrorCount++;
                result.Errors.Add($"Row {item.RowNumber}: {ex.Message}");
            }
        }

        // Analysis errors are added after the loop, so ErrorCount is their number plus the number
        // of exceptions.
        result.ErrorCount += items.Count(i => i.Status == ImportStatus.Error);
        return result;
    }
}

/// <summary>
/// Aliases are compared with headers already lowercased and stripped of spaces by
/// PrepareHeaderForMatch, and each alias must equal the whole header, unlike the substring patterns
/// of the Excel path.
/// </summary>
public sealed class TeacherImportMap : ClassMap<TeacherImportItem>
{
    public TeacherImportMap()
    {
        Map(m => m.Name)
            .Name("teachername", "name", "fullname", "teacher", "ad", "isim", "adi", "ogretmenad", "ogretmenadi");

        // This list includes "uzmanlik", which the Excel branch patterns do not have.
        Map(m => m.TeacherBranch)
            .Name("teacherbranch", "branch", "subject", "specialization", "department", "field", "expertise", "brans", "ders", "alan", "uzmanlik");

        // EducationBranch is marked optional, so a file without that column still reads.
        Map(m => m.EducationBranch)
            .Name("educationbranch", "education", "degree", "university", "school", "background", "qualification", "egitim", "okul", "universite", "egitimbrans")
            .Optional();
    }
}
