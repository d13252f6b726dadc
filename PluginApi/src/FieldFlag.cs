/*
 * Bit flags for field behaviour; each named value except NonAssignable is one distinct bit from 1
 * up to 1048576, so values combine with bitwise OR.
 */
using System;

[Flags]
public enum FieldFlag : int
{
    DynamicList = 1048576,
    MICR = 524288,
    RequireHeader = 262144,
    MultiLine = 131072,
    StrictRegex = 65536,
    MultiPageId = 32768,
    Unique = 16384,
    Hidden = 8192,
    PairPrevious = 4096,
    IdErpList = 2048,
    AutoCalculate = 1024,
    NonExportable = 512,
    SoftValidation = 256,
    HighPrecision = 128,
    Calculable = 64,
    Browsable = 32,
    Virtual = 16,
    Required = 8,
    Checkable = 4,
    Selectable = 2,
    Assignable = 1,
    /// <summary>
    /// NonAssignable is zero, meaning no bits set; an AND test against it always yields zero.
    /// </summary>
    NonAssignable = 0,
}
