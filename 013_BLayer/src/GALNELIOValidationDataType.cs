/// <summary>What a GALNELIOText box accepts: whole numbers, decimals, percentages, dates, fixed text.</summary>
public enum GALNELIOValidationDataType
{
    Data,
    NegativeData,
    Float,
    YJNN,
    NegativeFloat,
    NegativeFloatYjnn,
    Date,
    Int,
    TextFixDigit
}
