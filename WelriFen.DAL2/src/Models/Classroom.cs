/*
 * Holds a classroom's name and five pairs of start/end values and validates them: isValidate
 * requires a name, and isValidateColumns checks each pair's order and upper bound.
 */
namespace WelriFen.DAL2.Models;

public class Classroom
{
    public int Id { get; set; }
    public string? Name { get; set; }
    public int MoS { get; set; } = 1;
    public int MoE { get; set; } = 6;
    public int TuS { get; set; } = 1;
    public int TuE { get; set; } = 6;
    public int WeS { get; set; } = 1;
    public int WeE { get; set; } = 6;
    public int ThS { get; set; } = 1;
    public int ThE { get; set; } = 6;
    public int FrS { get; set; } = 1;
    public int FrE { get; set; } = 6;

    public virtual ICollection<Taught> Taughts { get; set; } = new List<Taught>();

    public bool isValidate()
    {
        if (string.IsNullOrEmpty(Name)) { return false; }
        return true;
    }

    /// <summary>
    /// １週間の利用可能コマ数チェック
    /// </summary>
    /// <param name="max">１週間のコマ数</param>
    public bool isValidateColumns(int max=16)
    {
        // A pair fails when its start exceeds its end or its end exceeds max. The defaults 1 and 6
        // pass with max 16, but a start of 7 over an end of 6 fails. Starts get no lower-bound
        // check.
        if (MoS > MoE || MoE > max) {return false; }
        if (TuS > TuE || TuE > max) { return false; }
        if (WeS > WeE || WeE > max) { return false; }
        if (ThS > ThE || ThE > max) { return false; }
        if (FrS > FrE || FrE > max) { return false; }
        return true;
    }
}
