/*
 * A stack that holds a fixed number of items by dropping its oldest one, and that can move a given
 * item back to the top. Both operations empty items into a temporary stack and then refill this
 * one.
 */
using System.Collections.Generic;

namespace obmeno.Util
{
    public class BoundedStack<T> : Stack<T>
    {
        private int Bound = 0;

        public BoundedStack(int bound)
        {
            Bound = bound;
        }

        /// <summary>
        /// When full, the bottom item is discarded: with bound 3 and C, B, A from the top, pushing
        /// D leaves D, C, B.
        /// </summary>
        public void PushHard(T item)
        {
            if (Count == Bound)
            {
                Stack<T> reversedStack = new Stack<T>();
                MoveElements(this, reversedStack);
                reversedStack.Pop();
                MoveElements(reversedStack, this);
            }
            Push(item);
        }

        /// <summary>
        /// Items above the first match are set aside and then restored in order. If the item is not
        /// present, the stack is emptied until Peek throws.
        /// </summary>
        public void PopToTop(T item)
        {
            Stack<T> reversedStack = new Stack<T>();
            SeparateBy(reversedStack, item);
            T topItem = Pop();
            MoveElements(reversedStack, this);

            Push(topItem);
        }

        public BoundedStack<T> Reverse()
        {
            BoundedStack<T> reversedStack = new BoundedStack<T>(Bound);

            while (Count > 0)
            {
                reversedStack.Push(Pop());
            }

            return reversedStack;
        }

        private void MoveElements(Stack<T> stack1, Stack<T> stack2)
        {
            while (stack1.Count > 0)
            {
                stack2.Push(stack1.Pop());
            }
        }

        private void SeparateBy(Stack<T> stack2, T item)
        {
            while (!Peek().Equals(item))
            {
                stack2.Push(Pop());
            }
        }
    }
}
