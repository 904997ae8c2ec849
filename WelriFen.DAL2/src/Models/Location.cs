/*
 * Entity holding a location's numeric Id and optional Name.
 */
namespace WelriFen.DAL2.Models;


public class Location
{
    public int Id { get; set; }

    public string? Name { get; set; }
}
