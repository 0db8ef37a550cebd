/// <summary>
/// Areas of a car's body that tuning can change, with Hood as the default value 0.
/// </summary>
public enum TuningType
{
    Hood,
    FrontBump,
    BackBump,
    Side
}
