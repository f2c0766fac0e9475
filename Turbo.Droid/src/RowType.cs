namespace Turbo.Droid
{
    /// <summary>
    /// The kinds of rows in the long-term contests list; stored as int under "type" in each row.
    /// </summary>
    public enum RowType { HEADER, CONTEST, PRIZE }
}
