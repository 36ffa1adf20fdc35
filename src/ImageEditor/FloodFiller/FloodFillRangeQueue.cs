/*
 * A growable first-in-first-out queue of FloodFillRange values, backed by one array with a moving
 * head index. Enqueue writes at head + size, and Dequeue advances head. Space freed at the front
 * is reclaimed only when a full array is grown.
 */
using System;

namespace QuasaRix.ImageEditor.FloodFiller
{
    public class FloodFillRangeQueue
    {
        private FloodFillRange[] array;
        private int size, head;
        public int Count
        {
            get { return size; }
        }
        public FloodFillRangeQueue() : this(10000) {}
        public FloodFillRangeQueue(int initialSize)
        {
            array = new FloodFillRange[initialSize];
            head = 0;
            size = 0;
        }
        public FloodFillRange First
        {
            get
            {
                return array[head];
            }
        }

        public void Enqueue(ref FloodFillRange r)
        {
            // The tail has reached the array end. Live items are copied to the start of a new
            // array of twice the length, and head is reset to 0.
            if (size + head == array.Length)
            {
                var temp = new FloodFillRange[2 * array.Length];
                Array.Copy(array, head, temp, 0, size);
                array = temp;
                head = 0;
            }
            array[head + size++] = r;
        }
        public FloodFillRange Dequeue()
        {
            // On an empty queue a default FloodFillRange is returned instead of throwing.
            var returnValue = new FloodFillRange();
            if (size > 0)
            {
                returnValue = array[head];
                // The vacated slot is overwritten with a default value.
                array[head] = new FloodFillRange();
                head++;
                size--;
            }
            return returnValue;
        }
    }
}
