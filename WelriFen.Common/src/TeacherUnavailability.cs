/*
 * Stores a teacher's closed time per day; a null slot set means the whole day is closed.
 */
namespace WelriFen.Common;

public sealed class TeacherUnavailability
{
    public Dictionary<int, HashSet<int>?> Days { get; } = [];
}
