/// <summary>
/// aldenor.TG Namespace
/// </summary>
///
namespace aldenor.TG {
/// <summary>
/// Enumerator list:  eTG_ObjType
/// </summary>
 public enum eTG_ObjType {
	/// <summary>
	/// UNKNOWN is -1 and is the type given to a fresh dll_link.
	/// </summary>
	UNKNOWN  = -1,
	Point3D        = 50,	
	LINE_2D        = 52,
	LINE_3D        = 53,
	CIRCLE_2D      = 54,
	POLYPNT_2D     = 62,
	POLYPNT_3D     = 63
}
    /// <summary>
    /// Enumerator List
    /// </summary>
    public enum link_dir {
	TG_FORWARD,
	TG_BACKWARD
}
/// <summary>
/// enumerator list
/// </summary>
public enum link_loc {
	/// <summary>
	/// TG_HEAD is 0, so default(link_loc) is TG_HEAD.
	/// </summary>
	TG_HEAD,
	TG_TAIL,
	TG_AFTER,
	TG_BEFORE,
	TG_CURRENT
}
/// <summary>
/// Enumerator List: list_status_code
/// </summary>
public enum list_status_code {
	LSC_SUCCESS = 0,
	LSC_MATCH_FOUND = 1,
	LSC_MATCH_NOT_FOUND = 2,
	LSC_BAD_SEARCH_DIR = 3,
	LSC_BAD_START_LOC = 4,
	LSC_BAD_STOP_LOC = 5,
	LSC_BAD_LIST = 6,
	LSC_BAD_COMPARE_FUNCTION = 7,
	LSC_ITEMS_NOT_PURGED = 8,
	LSC_PURGE_POLY_FAILED = 9
}
/// <summary>
/// Enumerator List: eTG_PolyOrder
/// </summary>
 public enum eTG_PolyOrder {
	ERR = -1,
	CW = 0,
	CCW = 1
}

}
