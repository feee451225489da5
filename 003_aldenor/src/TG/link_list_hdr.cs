/*
 * Keeps a doubly linked list of dll_link nodes, each holding an object with an eTG_ObjType tag,
 * plus head, last, a current cursor and a count. Insertions and deletions are placed relative to
 * head, tail or current, and an insertion always leaves current on the new node. Cursor moves wrap
 * from one end to the other and report the wrap in their return value, which ll_set_to_nth_item
 * relies on.
 */
using aldenor.GEO;

///   <summary>
///   Namespace:    aldenor.TG
///   Purpose:          Geometry Engine
///   Description:      Fundamental geometric primitives in 2 and 3 dimensions 
///                     on XYZ Cartesian space
///   </summary>
namespace aldenor.TG {
/// <summary>
/// Methods on link list header
/// </summary>
public class link_list_hdr {
  internal dll_link head;
  internal dll_link last;
  internal dll_link current;
  internal long count;

  public link_list_hdr() {
    head = null;
    last = null;
    current = null;
    count = 0;
  }
  /// <summary>
  /// Add list item to link list
  /// </summary>
  public bool ll_add_list_item(link_loc loc, object data,
      eTG_ObjType datatype) {
    dll_link temp = new dll_link();
    if (temp == null) return false;
    temp.nxt = null;
    temp.prev = null;
    temp.data = data;
    temp.datatype = datatype;
    // The first node becomes head, last and current whatever loc says.
    if (head == null) {
      head = temp;
      last = temp;
      current = temp;
      count++;
      return true;
    }
    switch (loc) {

    case link_loc.TG_HEAD:
      head.prev = temp;
      temp.nxt = head;
      head = temp;
      break;
    // Inserts after current, or appends at the tail when current has no successor.
    case link_loc.TG_AFTER:
      if (current.nxt != null) { //look out for end of list
        current.nxt.prev = temp;
        temp.nxt = current.nxt;
        temp.prev = current;
        current.nxt = temp;
      } else {
        last.nxt = temp;
        temp.prev = last;
        last = temp;
      }
      break;
    case link_loc.TG_BEFORE:
      if (current.prev != null) {
        current.prev.nxt = temp;
        temp.nxt = current;
        temp.prev = current.prev;
        current.prev = temp;
      } else {
        head.prev = temp;
        temp.nxt = head;
        head = temp;
      }
      break;
    // TG_TAIL and TG_CURRENT append at the tail.
    default:
      last.nxt = temp;
      temp.prev = last;
      last = temp;
      break;
    }

    // Repeated TG_AFTER calls therefore keep call order: adding X, then Y, after A gives A X Y.
    current = temp;
    count++;
    return true;
  }
  /// <summary>
  /// Delete list item from link list
  /// </summary>
  internal object ll_delete_list_item(link_loc del_loc, link_loc ret_loc) {
    // Returns the unlinked node's data, or null when the position has no node.
    object ret_val;
    dll_link temp;

    switch (del_loc) {						//	default   TG_CURRENT:
      case link_loc.TG_HEAD:
        if (head == null) return null;
        ret_val = head.data;
        temp = head;
        head = head.nxt;
        if (head != null)
          head.prev = null;
        break;
      case link_loc.TG_TAIL:
        if (last == null) return null;
        ret_val = last.data;
        temp = last;
        last = last.prev;
        if (last != null)
          last.nxt = null;
        else
          head = null;
        break;
      // Removes current's successor and keeps current: A B C with current A leaves A C; TG_BEFORE
      // mirrors this.
      case link_loc.TG_AFTER:
        if (current == null) return null;
        if (current.nxt == null) return null;
  
        temp = current.nxt;
        ret_val = temp.data;
        if (temp.nxt != null)
          temp.nxt.prev = current;
        else
          last = current;
        current.nxt = temp.nxt;
        break;
      case link_loc.TG_BEFORE:
        if (current == null) return null;
        if (current.prev == null) return null;
  
        temp = current.prev;
        ret_val = temp.data;
        if (temp.prev != null)
          temp.prev.nxt = current;
        else
          head = current;
        current.prev = temp.prev;
        break;
      default:
        if (current == null)
          return null;
        temp = current;
        ret_val = temp.data;

        if (temp.prev == null) {
          head = head.nxt;
          if (head != null)
            head.prev = null;
        } else if (temp.nxt == null) {
          last = last.prev;
          if (last != null)
            last.nxt = null;
        } else {
          current.prev.nxt = current.nxt;
          current.nxt.prev = current.prev;
        }
        break;
    }
 
    // TG_AFTER and TG_BEFORE wrap at the ends as in ll_set_list_currpntr; TG_CURRENT has no case
    // and leaves current unchanged.
    switch (ret_loc) {
      case link_loc.TG_HEAD:
        current = head;
        break;
      case link_loc.TG_TAIL:
        current = last;
        break;
      case link_loc.TG_AFTER:
        if (current.nxt == null)
          current = head;
        else
          current = current.nxt;
        break;
      case link_loc.TG_BEFORE:
        if (current.prev == null)
          current = last;
        else
          current = current.prev;
        break;
    }

    count = count < 0 ? 0 : count - 1;
    return ret_val;
  }
  /// <summary>
  /// Removes nothing: reports LSC_ITEMS_NOT_PURGED while head is set, LSC_SUCCESS otherwise.
  /// </summary>
  internal list_status_code ll_purge_list() {
    if (head != null)
      return list_status_code.LSC_ITEMS_NOT_PURGED;
    return list_status_code.LSC_SUCCESS;
  }
  public link_loc ll_set_list_currpntr(link_loc set_loc) {
    // An empty list leaves current alone and returns TG_TAIL.
    if (head == null)
      return link_loc.TG_TAIL;
    link_loc ret_val = set_loc;
    switch (set_loc) {
    case link_loc.TG_HEAD:
      current = head;
      break;
    case link_loc.TG_TAIL:
      current = last;
      break;
    // Stepping past the tail wraps to head and returns TG_HEAD, not TG_AFTER; stepping before head
    // likewise returns TG_TAIL.
    case link_loc.TG_AFTER:
      if (current.nxt == null) {
        current = head;
        ret_val = link_loc.TG_HEAD;
      } else
        current = current.nxt;
      break;
    case link_loc.TG_BEFORE:
      if (current.prev == null) {
        current = last;
        ret_val = link_loc.TG_TAIL;
      } else
        current = current.prev;
      break;
    }


    return ret_val;
  }
  /// <summary>
  /// Get link list data
  /// </summary>
  public object ll_get_list_data() {
    if (current == null)
      return null;
    return current.data;
  }
  /// <summary>
  /// Get link list count
  /// </summary>
  public long ll_get_list_count() {
    return count;
  }
  /// <summary>
  /// Get link list data type
  /// </summary>
  internal eTG_ObjType ll_get_datatype() {
    // With no current node this returns value 0, which is no named member and not UNKNOWN (-1).
    if (current == null) return default(eTG_ObjType);
    return current.datatype;
  }
  internal void ll_rearrange_list(link_dir dir) {
    dll_link temp;
    dll_link nh;
    dll_link ot;
    dll_link curr;

    // current must be set, since its prev is read.
    dll_link oh = head;
    dll_link nt = last;
    curr = current;
    dll_link curr_prev = current.prev;

    //first break the link between current and current->prev
    if (curr_prev != null) {
      // Joining the ends and cutting before current rotates the list: A B C D with current C
      // becomes C D A B; nothing moves if current is head.
      oh.prev = nt;
      nt.nxt = oh;
      curr_prev.nxt = null;
      curr.prev = null;

      head = curr;
      last = curr_prev;
    }

    //now, if dir is backwards, turn the list around
    if (dir == link_dir.TG_BACKWARD) {
      // Swapping prev and nxt from tail to head reverses it: C D A B becomes B A D C, with current
      // on B.
      nh = last;
      ot = head;

      curr = last;
      do {
        temp = curr.prev;
        curr.prev = curr.nxt;
        curr.nxt = temp;
        curr = curr.nxt;
      } while (curr != null);

      nh.prev = null;
      ot.nxt = null;

      head = nh;
      last = ot;
      current = nh;
      return;
    }
  }
  /// <summary>
  /// Zero-based: with three items, 2 reaches the third and returns true; 3 wraps on its last step,
  /// returns false and leaves current at head.
  /// </summary>
  internal bool ll_set_to_nth_item(long nr_item) {
    ll_set_list_currpntr(link_loc.TG_HEAD);

    for (long i = 0; i < nr_item; i++) {
        link_loc temp = ll_set_list_currpntr(link_loc.TG_AFTER);
      if (temp != link_loc.TG_AFTER) return false;
    }
    return true;
  }
}

}
