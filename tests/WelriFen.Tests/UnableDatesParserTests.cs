/*
 * Checks UnableDatesParser's text format: comma-separated tokens, each a bare day or a day with
 * "|"-separated periods in parentheses, with the second argument giving periods per day. Parse,
 * Count and Serialize are checked against each other, plus FormatException for malformed tokens
 * and ArgumentOutOfRangeException for days or periods out of range.
 */
using WelriFen.Common;
using Xunit;

namespace WelriFen.Tests;

public class UnableDatesParserTests
{
    [Fact]
    public void ParsesCountsAndWritesUnableDates()
    {
        var ua = UnableDatesParser.Parse(" 3(4|2),1 ", 6);

        // A whole day is stored as null, not as a list of its periods.
        Assert.Null(ua.Days[1]);
        Assert.Equal(new[] { 2, 4 }, ua.Days[3].OrderBy(s => s));
        // Whole day 1 counts 6 periods, plus 2 on day 3: 8.
        Assert.Equal(8, UnableDatesParser.Count("1,3(2|4)", 6));
        // Serialize trims, orders days and sorts periods: " 3(4|2),1 " becomes "1,3(2|4)".
        Assert.Equal("1,3(2|4)", UnableDatesParser.Serialize(ua));
        Assert.Empty(UnableDatesParser.Parse("", 6).Days);
        // A repeated day overwrites the earlier token.
        Assert.Equal(new[] { 1 }, UnableDatesParser.Parse("2,2(1)", 6).Days[2]);
    }

    [Theory]
    [InlineData("x")]
    [InlineData("3(2")]
    [InlineData("3()")]
    [InlineData("3(|)")]
    [InlineData("3(a)")]
    public void RejectsMalformedTokens(string input)
    {
        Assert.Throws<FormatException>(() => UnableDatesParser.Parse(input, 6));
    }

    [Theory]
    [InlineData("8")]
    [InlineData("0(1)")]
    [InlineData("2(7)")]
    public void RejectsDaysAndSlotsOutOfRange(string input)
    {
        Assert.Throws<ArgumentOutOfRangeException>(() => UnableDatesParser.Parse(input, 6));
        Assert.Throws<ArgumentOutOfRangeException>(() => UnableDatesParser.Count(input, 6));
    }
}
