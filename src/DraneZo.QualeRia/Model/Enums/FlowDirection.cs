namespace DraneZo.QualeRia.Model.Enums;

/// <summary>
/// The trailing comments give each member in another language.
/// </summary>
public enum FlowDirection
{
    Supply, // Tiekimas
    Return, // Nuotėka 
    Drain   // Drenažas
}
