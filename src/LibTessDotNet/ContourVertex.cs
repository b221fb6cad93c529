/*
 * Defines contour orientation choices and a vertex pairing a position with arbitrary user data.
 */
using System;

namespace LibTessDotNet
{
    public enum ContourOrientation
    {
        Original,
        Clockwise,
        CounterClockwise
    }

    public struct ContourVertex
    {
        public Vec3 Position;
        public Object Data;

    }
}
