/*
 * Holds a mutable colour as three integer channels, and keeps any values given, including those
 * outside 0 to 255.
 */
namespace Connected.Core.Models
{
    public class RgbProfile
    {
        public RgbProfile(int r, int g, int b)
        {
            R = r;
            G = g;
            B = b;
        }

        public int R { get; set; }
        public int G { get; set; }
        public int B { get; set; }
    }
}
