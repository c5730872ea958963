/*
 * Powers of two, so the values combine with bitwise OR as flags.
 */
using System;

[Flags]
public enum XmlNodeFlags {
  CData = 1,
  Empty = 2,
  Closed = 4,
  CanOverlap = 8,
}
