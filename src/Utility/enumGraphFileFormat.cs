namespace Utility
{
    /// <summary>
    /// The forms a graph file can be loaded in by GraphMultiFormat.
    /// </summary>
    internal enum enumGraphFileFormat
    {
        None,
        Format_Bitmap,
        Format_C,
        Format_Hex
    }
}
