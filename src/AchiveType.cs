/// <summary>
/// Kinds of achievement, with None first as the default value 0.
/// </summary>
public enum AchiveType
{
    None,
    Piano,
    Cook,
    Burp,
    Garbage,
    Toilet
}
