/*
 * A value type of three doubles in which the marker 1e-37 marks a component as unset. The
 * arithmetic operators work component by component and carry the marker through: if either
 * operand's component is unset, the result's component is unset too. So a 2D value (Z unset) added
 * to a 3D value gives a result without Z. Equality compares components exactly, and the hash code
 * XORs the component hashes. IsEmpty, HasZ, Rotate and every operator test for the marker with
 * exact ==.
 */
using System;

namespace ObveDex.Mobile.BgiManager.DXF
{
    //------------------------------------------------------------------
    // 三次元値
    //------------------------------------------------------------------
    internal struct Value3D : IEquatable<Value3D>
    {
        //--------------------------------------------------------------
        // 空き値 (未使用値)
        //--------------------------------------------------------------
        public static readonly Double EmptyValue = 1e-37;

        //--------------------------------------------------------------
        // 空値
        //--------------------------------------------------------------
        public static readonly Value3D Empty = new Value3D(EmptyValue, EmptyValue, EmptyValue);

        //--------------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------------
        public Value3D(Double x, Double y)
            : this()
        {
            X = x;
            Y = y;
            // The two-argument form leaves Z unset, so HasZ is false and any arithmetic with this
            // value produces an unset Z.
            Z = EmptyValue;
        }
        public Value3D(Double x, Double y, Double z)
            : this()
        {
            X = x;
            Y = y;
            Z = z;
        }

        //--------------------------------------------------------------
        // X値取得
        //--------------------------------------------------------------
        public Double X { get; set; }
        //--------------------------------------------------------------
        // Y値取得
        //--------------------------------------------------------------
        public Double Y { get; set; }
        //--------------------------------------------------------------
        // Z値取得
        //--------------------------------------------------------------
        public Double Z { get; set; }
        //--------------------------------------------------------------
        // 値が無い
        //--------------------------------------------------------------
        public bool IsEmpty
        {
            get
            {
                // A value is empty only when all three components are unset. A Value3D(x, y), with
                // only Z unset, is not empty.
                return (X == EmptyValue && Y == EmptyValue && Z == EmptyValue);
            }
        }
        //--------------------------------------------------------------
        // Z値が有る
        //--------------------------------------------------------------
        public bool HasZ { get { return (Z != EmptyValue); } }
        //--------------------------------------------------------------
        // 回転処理
        //--------------------------------------------------------------
        public Value3D Rotate(Double radRotate)
        {
            // Rotates about the Z axis by an angle in radians, counter-clockwise for positive
            // angles. Z is copied unchanged.
            Double sin = Math.Sin(radRotate);
            Double cos = Math.Cos(radRotate);

            // Example: (1, 0) rotated by π/2 has cos ≈ 0 and sin = 1, so X ≈ 1·0 − 0·1 = 0 and Y =
            // 1·1 + 0·0 = 1. An unset X or Y remains unset.
            return new Value3D(
                (X == EmptyValue ? EmptyValue : X * cos - Y * sin),
                (Y == EmptyValue ? EmptyValue : X * sin + Y * cos),
                Z
            );
        }

        #region operators ================================================
        //--------------------------------------------------------------
        // == 演算子
        //--------------------------------------------------------------
        public static bool operator ==(Value3D lhs, Value3D rhs)
        {
            // Delegates to Equals, which compares exactly with no tolerance, so values that differ
            // only by rounding are unequal.
            return lhs.Equals(rhs);
        }

        //--------------------------------------------------------------
        // != 演算子
        //--------------------------------------------------------------
        public static bool operator !=(Value3D lhs, Value3D rhs)
        {
            return !lhs.Equals(rhs);
        }

        //--------------------------------------------------------------
        // + 演算子
        //--------------------------------------------------------------
        public static Value3D operator +(Value3D lhs, Value3D rhs)
        {
            // Example: (1, 2, unset) + (3, 4, 5) = (4, 6, unset).
            return new Value3D(
                (lhs.X == EmptyValue || rhs.X == EmptyValue ? EmptyValue : lhs.X + rhs.X),
                (lhs.Y == EmptyValue || rhs.Y == EmptyValue ? EmptyValue : lhs.Y + rhs.Y),
                (lhs.Z == EmptyValue || rhs.Z == EmptyValue ? EmptyValue : lhs.Z + rhs.Z)
            );
        }

        //--------------------------------------------------------------
        // - 演算子
        //--------------------------------------------------------------
        public static Value3D operator -(Value3D lhs, Value3D rhs)
        {
            // Uses the same per-component rule. Example: (5, 5, 5) − (2, 3, unset) = (3, 2,
            // unset).
            return new Value3D(
                (lhs.X == EmptyValue || rhs.X == EmptyValue ? EmptyValue : lhs.X - rhs.X),
                (lhs.Y == EmptyValue || rhs.Y == EmptyValue ? EmptyValue : lhs.Y - rhs.Y),
                (lhs.Z == EmptyValue || rhs.Z == EmptyValue ? EmptyValue : lhs.Z - rhs.Z)
            );
        }

        //--------------------------------------------------------------
        // * 演算子
        //--------------------------------------------------------------
        public static Value3D operator *(Value3D lhs, Value3D rhs)
        {
            // This is a per-component product, not a dot or cross product. Example: (2, 3, 4) *
            // (5, 6, 7) = (10, 18, 28).
            return new Value3D(
                (lhs.X == EmptyValue || rhs.X == EmptyValue ? EmptyValue : lhs.X * rhs.X),
                (lhs.Y == EmptyValue || rhs.Y == EmptyValue ? EmptyValue : lhs.Y * rhs.Y),
                (lhs.Z == EmptyValue || rhs.Z == EmptyValue ? EmptyValue : lhs.Z * rhs.Z)
            );
        }

        //--------------------------------------------------------------
        // / 演算子
        //--------------------------------------------------------------
        public static Value3D operator /(Value3D lhs, Value3D rhs)
        {
            // Per-component division following double rules: a nonzero value divided by 0 gives
            // infinity, and 0/0 gives NaN.
            return new Value3D(
                (lhs.X == EmptyValue || rhs.X == EmptyValue ? EmptyValue : lhs.X / rhs.X),
                (lhs.Y == EmptyValue || rhs.Y == EmptyValue ? EmptyValue : lhs.Y / rhs.Y),
                (lhs.Z == EmptyValue || rhs.Z == EmptyValue ? EmptyValue : lhs.Z / rhs.Z)
            );
        }

        //--------------------------------------------------------------
        // - 単項演算子
        //--------------------------------------------------------------
        public static Value3D operator -(Value3D val)
        {
            // Negation keeps unset components unset instead of flipping the sign of the marker.
            return new Value3D(
                (val.X == EmptyValue ? EmptyValue : -val.X),
                (val.Y == EmptyValue ? EmptyValue : -val.Y),
                (val.Z == EmptyValue ? EmptyValue : -val.Z)
            );
        }        
        #endregion ========================================================

        #region Object overrides =========================================
        //--------------------------------------------------------------
        // Object.Equals をオーバーライド
        //--------------------------------------------------------------
        public override bool Equals(object obj)
        {
            // An object of another type, including null, compares unequal instead of throwing.
            return (obj is Value3D ? this.Equals((Value3D)obj) : false);
        }
        //--------------------------------------------------------------
        // Object.GetHashCode をオーバーライド
        //--------------------------------------------------------------
        public override int GetHashCode()
        {
            // Equal values always get equal hashes, because Equals compares the same three
            // components. Swapped components share a hash, e.g. (1, 2, 3) and (2, 1, 3).
            return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();
        }

        #endregion Object overrides =======================================

        #region IEquatable<Value3D> members ==============================
        public bool Equals(Value3D rhs)
        {
            // Compares the doubles exactly. Two unset components compare equal because they hold
            // the same marker, while a NaN component makes a value unequal to itself.
            return (X == rhs.X && Y == rhs.Y && Z == rhs.Z);
        }
        #endregion IEquatable<Value3D> members
    }
}
