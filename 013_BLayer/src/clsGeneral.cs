using System.Text.RegularExpressions;

/// <summary>Checks of typed text.</summary>
public class clsGeneral
{
    /// <summary>Letters, digits, spaces and the marks of names (. , - &amp; ').</summary>
    public bool ValidateWord(string sText)
    {
        return Regex.IsMatch(sText, @"^[A-Za-z0-9 .,\-&']+$");
    }

    /// <summary>Digits only.</summary>
    public bool ValidateInteger(string sText)
    {
        return Regex.IsMatch(sText, @"^[0-9]+$");
    }
}
