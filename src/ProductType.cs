/// <summary>
/// Kinds of product, with None as the default value 0.
/// </summary>
public enum ProductType
{
    None,
    Tuning,
    Electronics,
    Food,
    Keys,
    Props
}
