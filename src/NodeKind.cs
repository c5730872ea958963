/// <summary>
/// Node kinds with explicit codes: Document 0 through Text 3.
/// </summary>
public enum NodeKind {
  Document = 0,
  Element = 1,
  Comment = 2,
  Text = 3,
}
