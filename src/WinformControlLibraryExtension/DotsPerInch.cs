/*
 * Separate horizontal and vertical float scale factors; a default instance has both zero.
 */
namespace WinformControlLibraryExtension
{
    public struct DotsPerInch
    {
        public float XScale;
        public float YScale;
    }
}
