namespace elmeTia
{
    /// <summary>
    /// System firmy InsERT, z którym pracuje program.
    /// </summary>
    public enum InsertSystem
    {
        SubiektNavireo, // Subiekt GT lub Navireo (dowolny z nich)
        SubiektGT, // Subiekt GT
        Navireo // Navireo
    }
}
