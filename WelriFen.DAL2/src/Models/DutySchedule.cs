/*
 * Flat row for one location: its name, which defaults to empty, plus one string for each of the
 * Mo–Fr columns.
 */
namespace WelriFen.DAL2.Models;

public class DutySchedule
{
    public int LocationId { get; set; }
    public string? LocationName { get; set; } = "";
    public string? Mo { get; set; }
    public string? Tu { get; set; }
    public string? We { get; set; }
    public string? Th { get; set; }
    public string? Fr { get; set; }
}
