namespace QuasaRix.ImageEditor.FloodFiller
{
    /// <summary>
    /// Poziomy odcinek wiersza Y od StartX do EndX (włącznie) wypełniony przez LinearFill.
    /// </summary>
    public struct FloodFillRange
    {
        public int StartX;
        public int EndX;
        public int Y;

        public FloodFillRange(int startX, int endX, int y)
        {
            StartX = startX;
            EndX = endX;
            Y = y;
        }
    }
}
