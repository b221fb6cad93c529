/*
 * Holds three public float coordinates, X, Y and Z, with no methods.
 */
namespace LibTessDotNet
{
    public struct Vec3
    {
        public float X, Y, Z;
    }
}
