using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

namespace Components.Public
{
    /// <summary>
    /// 리스트에 대한 정렬방법을 기술한 Class
    /// </summary>
    public class Reverser<T> : IComparer<T>
    {
        #region 생성자
        /// <summary>
        /// A direction of none leaves info.direction at its default value instead of storing none.
        /// </summary>
        public Reverser(Type type, string name, ReverserInfo.Direction direction)
        {
            this.type = type;
            this.info.name = name;
            if (direction != ReverserInfo.Direction.none) this.info.direction = direction;
        }
        /// <summary>
        /// Type.GetType with true throws when the name does not resolve. That failure comes out as
        /// a plain Exception carrying only the original message.
        /// </summary>
        public Reverser(string className, string name, ReverserInfo.Direction direction)
        {
            try
            {
                this.type = Type.GetType(className, true);   //Panel에 대한 Data type
                this.info.name = name;               //Sorting 을 할 속성
                this.info.direction = direction;     //정렬 방향.
            }
            catch (Exception error)
            {
                throw new Exception(error.Message);
            }
        }
        public Reverser(T t, string name, ReverserInfo.Direction direction)
        {
            this.type = t.GetType();   //Panel에 대한 Data type
            this.info.name = name;               //Sorting 을 할 속성
            this.info.direction = direction;     //정렬 방향.
        }
        #endregion

        #region 멤버변수
        private ReverserInfo info;
        private Type type = null;
        #endregion

        #region 인터페이스
        /// <summary>
        /// Reads the public instance property info.name from both items by reflection on every
        /// call. A missing property throws. DESC swaps the operands, which reverses the order. For
        /// example, comparing "A" with "b" gives a negative result normally and a positive one when
        /// swapped.
        /// </summary>
        int IComparer<T>.Compare(T t1, T t2)
        {
            object s = type.InvokeMember(info.name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, t1, null);
            object s2 = type.InvokeMember(info.name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty, null, t2, null);
            if (info.direction == ReverserInfo.Direction.DESC) Swap(ref s, ref s2);
            // Strings compare ignoring case under the current culture. Other values must implement
            // IComparable, and null sorts before any value.
            IComparer comparer = new CaseInsensitiveComparer();
            return (comparer.Compare(s, s2));
        }
        #endregion

        #region 멤버메소드
        private void Swap(ref object x, ref object y)
        {
            object t = null;

            t = x;
            x = y;
            y = t;
        }
        #endregion
    }
}
