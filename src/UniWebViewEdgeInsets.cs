using UnityEngine;

/// <summary>
/// An object containing insets for surrounding content. Use this object to inform the <see cref="UniWebView"/> object how
/// much inset should be considered in the calculation of its frame.
/// </summary>
[System.Serializable]
public class UniWebViewEdgeInsets {
    /// <summary>
    /// The top inset value for surround content.
    /// </summary>
    public int top;

    /// <summary>
    /// The left inset value for surround content.
    /// </summary>
    public int left;

    /// <summary>
    /// The bottom inset value for surround content.
    /// </summary>
    public int bottom;

    /// <summary>
    /// The right inset value for surround content.
    /// </summary>
    public int right;

    /// <summary>
    /// Initializes a new instance of the <see cref="UniWebViewEdgeInsets"/> class.
    /// </summary>
    /// <param name="aTop">A top.</param>
    /// <param name="aLeft">A left.</param>
    /// <param name="aBottom">A bottom.</param>
    /// <param name="aRight">A right.</param>
    public UniWebViewEdgeInsets(int aTop, int aLeft, int aBottom, int aRight) {
        top = aTop;
        left = aLeft;
        bottom = aBottom;
        right = aRight;
    }

    /// <summary>
    /// The static object.Equals handles nulls: two nulls are equal and one null is unequal, before
    /// the override is reached.
    /// </summary>
    public static bool operator ==(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2) {
        return Equals(inset1, inset2);
    }

    public static bool operator !=(UniWebViewEdgeInsets inset1, UniWebViewEdgeInsets inset2) {
        return !Equals(inset1, inset2);
    }

    public override int GetHashCode() {
        // Equal insets always hash alike, but different insets with the same sum collide, e.g.
        // (1,2,0,0) and (0,0,2,1) both hash 3.
        return (top + left + bottom + right).GetHashCode();
    }

    public override bool Equals(object obj) {
        // The exact type check means a subclass instance never equals a base instance.
        if (obj == null || GetType() != obj.GetType()) {
            return false;
        }

        UniWebViewEdgeInsets p = (UniWebViewEdgeInsets)obj;
        return (top == p.top) && (left == p.left) && (bottom == p.bottom) && (right == p.right);
    }
}
