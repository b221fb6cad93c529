/*
 * Declares the vertex-combine callback signature, the output element kinds, and the polygon
 * winding rules used in tessellation.
 */
using System;

namespace LibTessDotNet
{
    public delegate Object CombineCallback(Vec3 position, Object[] data, float[] weights);

    public enum ElementType
    {
        Polygons,
        ConnectedPolygons,
        BoundaryContours,
    }

    public enum WindingRule
    {
        EvenOdd,
        NonZero,
        Positive,
        Negative,
        AbsGeqTwo,
    }
}
