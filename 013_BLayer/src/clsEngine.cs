/// <summary>The business engine of the CMS pages; they create it and call nothing on it.</summary>
public class clsEngine
{
}
