/*
 * Entity pairing an id and a Timer string with the Schedules that reference it.
 */
namespace WelriFen.DAL2.Models;

using System.Collections.Generic;

public class Classtime
{
    public int Id { get; set; }

    public string? Timer { get; set; }

    public virtual ICollection<Schedule> Schedules { get; set; } = new List<Schedule>();
}
