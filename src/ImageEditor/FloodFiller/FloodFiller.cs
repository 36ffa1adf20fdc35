/*
 * Declares a callback receiving x and y by reference, letting handlers change them.
 */
namespace QuasaRix.ImageEditor.FloodFiller
{
    public delegate void UpdateScreenDelegate(ref int x, ref int y);
}
