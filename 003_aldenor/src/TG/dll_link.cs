using System;

/// <summary>
/// aldenor.TG Namespace
/// </summary>
namespace aldenor.TG {
/// <summary>
/// Class: dll_link
/// Purpose: link list object
/// Methods:
///     Constructor
/// </summary>
public class dll_link {
  public Object data;
  /// <summary>
  /// datatype tags data so readers know which type to cast to; nothing checks that it matches the
  /// object stored.
  /// </summary>
  public eTG_ObjType datatype;
  public dll_link prev;
  public dll_link nxt;

  public dll_link() {
    data = null;
    datatype = eTG_ObjType.UNKNOWN;
    prev = null;
    nxt = null;
  }
}
}
