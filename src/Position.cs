/// <summary>
/// Mutable line and column pair; a default value has both at zero.
/// </summary>
internal struct Position {
  public int Line;
  public int Column;
}
