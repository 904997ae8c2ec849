/*
 * Converts a teacher's unavailability text to and from TeacherUnavailability. The text is a
 * comma-separated list of tokens: a bare day from 1 to 7 closes that whole day, and a day followed
 * by pipe-separated slots in parentheses, such as "2(1|3)", closes only those slots. Parse builds
 * the per-day map, Count totals the closed slots without building it, and Serialize writes a map
 * back out as text. Parse and Count apply the same checks through ValidateDay and throw on the
 * first bad token, so a string accepted by one is accepted by the other.
 */
namespace WelriFen.Common;

public static class UnableDatesParser
{
    public static TeacherUnavailability Parse(string unableDates, int maxSlotsPerDay)
    {
        var result = new TeacherUnavailability();

        // An empty or whitespace-only string gives a result with no days, meaning nothing is
        // closed.
        if (string.IsNullOrWhiteSpace(unableDates))
            return result; // fully available

        // comma-separated tokens
        var tokens = unableDates.Split(',', StringSplitOptions.RemoveEmptyEntries);

        foreach (var token in tokens)
        {
            var t = token.Trim();

            // A token of only spaces survives RemoveEmptyEntries and is empty after trimming, so
            // it is skipped.
            if (t.Length == 0)
                continue;

            int day;
            HashSet<int>? slots = null;

            int open = t.IndexOf('(');
            if (open < 0)
            {
                // whole day period unavailable
                if (!int.TryParse(t, out day))
                    throw new FormatException($"Invalid day token '{t}'");
                ValidateDay(day);
                // A later token for the same day replaces an earlier one, so "1,1(2)" leaves day 1
                // closed only at slot 2.
                result.Days[day] = null; // all closed
                continue;
            }

            if (!t.EndsWith(")"))
                throw new FormatException($"Missing closing ')' in '{t}'");

            string dayPart = t[..open];
            // For "3(2|4)" this gives dayPart "3" and slotPart "2|4"; the EndsWith check above
            // guarantees the last character is the closing bracket.
            string slotPart = t[(open + 1)..^1];

            if (!int.TryParse(dayPart, out day))
                throw new FormatException($"Invalid day '{dayPart}'");

            ValidateDay(day);

            if (string.IsNullOrWhiteSpace(slotPart))
                throw new FormatException($"Empty slot list for day {day}");

            slots = [];

            foreach (var s in slotPart.Split('|', StringSplitOptions.RemoveEmptyEntries))
            {
                if (!int.TryParse(s, out int slot))
                    throw new FormatException($"Invalid slot '{s}' for day {day}");

                if (slot < 1 || slot > maxSlotsPerDay)
                    throw new ArgumentOutOfRangeException(nameof(unableDates), $"Slot {slot} out of range for day {day}");

                // Repeated slots collapse in the set, so "1(2|2)" stores only slot 2.
                slots.Add(slot);
            }

            // This is reached when the brackets hold only separators, as in "1(|)".
            if (slots.Count == 0)
                throw new FormatException($"No valid slots for day {day}");

            result.Days[day] = slots;
        }

        return result;
    }

    public static int Count(string unableDates, int maxSlotsPerDay)
    {
        if (string.IsNullOrWhiteSpace(unableDates))
            return 0;

        // comma-separated tokens
        var tokens = unableDates.Split(',', StringSplitOptions.RemoveEmptyEntries);

        int count = 0;
        foreach (var token in tokens)
        {
            var t = token.Trim();

            if (t.Length == 0)
                continue;

            int day;

            int open = t.IndexOf('(');
            if (open < 0)
            {
                if (!int.TryParse(t, out day))
                    throw new FormatException($"Invalid day token '{t}'");
                ValidateDay(day);
                // A whole closed day counts every slot, so with 6 slots per day "1,2(3|4)" gives 6
                // + 2 = 8.
                count += maxSlotsPerDay;
                continue;
            }

            if (!t.EndsWith(")"))
                throw new FormatException($"Missing closing ')' in '{t}'");

            string dayPart = t[..open];
            string slotPart = t[(open + 1)..^1];

            if (!int.TryParse(dayPart, out day))
                throw new FormatException($"Invalid day '{dayPart}'");

            ValidateDay(day);

            if (string.IsNullOrWhiteSpace(slotPart))
                throw new FormatException($"Empty slot list for day {day}");

            foreach (var s in slotPart.Split('|', StringSplitOptions.RemoveEmptyEntries))
            {
                if (!int.TryParse(s, out int slot))
                    throw new FormatException($"Invalid slot '{s}' for day {day}");

                if (slot < 1 || slot > maxSlotsPerDay)
                    throw new ArgumentOutOfRangeException(nameof(unableDates),
                        $"Slot {slot} out of range for day {day}");

                // Repeated slots and repeated days are counted each time, so "1(2|2)" counts 2
                // here while Parse keeps one slot.
                count++;
            }
        }

        return count;
    }

    public static string Serialize(TeacherUnavailability ua)
    {
        var parts = new List<string>();
        // Sorting the days and slots makes the output the same for equal maps regardless of
        // insertion order.
        foreach (var day in ua.Days.Keys.OrderBy(d => d))
        {
            var slots = ua.Days[day];
            // A null or empty set is written as a bare day, which Parse reads back as the whole
            // day closed.
            if (slots == null || slots.Count == 0)
            {
                parts.Add($"{day}");
                continue;
            }

            var ordered = slots.OrderBy(s => s);
            parts.Add($"{day}({string.Join("|", ordered)})");
        }

        return string.Join(",", parts);
    }

    /// <summary>
    /// Days are limited to 1 through 7; both Parse and Count call this before trusting a day
    /// number.
    /// </summary>
    private static void ValidateDay(int day)
    {
        if (day < 1 || day > 7)
            throw new ArgumentOutOfRangeException(nameof(day), $"Day {day} must be in range 1–7");
    }
}
