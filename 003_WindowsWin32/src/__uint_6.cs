using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace Windows.Win32;

/// <summary>
/// Defines the layout of a fixed buffer that represents an embedded array.
/// </summary>
public struct __uint_6
{
    /// <summary>
    /// The buffer is a fixed size of six uints. Length reports this constant, and it must match the
    /// native array the struct mirrors.
    /// </summary>
    private const int SpanLength = 6;

    /// <summary>
    /// The elements of the embedded array.
    /// </summary>
    public unsafe fixed uint Value[SpanLength];

    /// <summary>
    /// Gets the length of the embedded array.
    /// </summary>
    public readonly int Length => SpanLength;
}
