/// <summary>
/// Kinds of electronic item, with Monitor as the default value 0.
/// </summary>
public enum ElectronicType
{
    Monitor,
    Notebook,
    Printer,
    TV,
    Piano,
    Speaker
}
