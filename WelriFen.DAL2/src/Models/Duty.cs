/*
 * Record tying a LocationId and a Weekday number to a free-text Description.
 */
namespace WelriFen.DAL2.Models;

public class Duty
{
    public int Id { get; set; }
    public int LocationId { get; set; }
    public int Weekday { get; set; }
    public string? Description { get; set; }
}
