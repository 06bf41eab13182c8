/// <summary>The messages the pages that run their own SQL show after saving.</summary>
public static class CommonMessage
{
    public const string SaveMessage = "Record Saved Successfully";
    public const string SaveFailMessage = "Record Not Saved";
}
