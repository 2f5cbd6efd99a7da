/*
 * Ordered list of pending uploads that also counts how many items were enqueued since the last
 * clear, for progress totals such as "3 of 5".
 */
using System.Collections.Generic;
using System.Collections;

namespace lv.torvovio.android
{
	public class UploadQueue : IEnumerable<QueueItem> 
	{
        private List<QueueItem> queue;
		/// <summary>
		/// Grows only through Enqueue and resets only in Clear. Dequeue, RemoveItem and AddInFront
		/// leave it unchanged.
		/// </summary>
		private int beginingCount;

		public UploadQueue()
		{
			queue = new List<QueueItem>();
			beginingCount = 0;
		}

        public int CurrentCount => queue.Count;
        public int BeginingCount => beginingCount;

        public QueueItem First => (CurrentCount > 0 ? queue[0] : null);
        public QueueItem this[int i] => queue[i];

		public void Enqueue(QueueItem file)
		{
            queue.Add(file);
			beginingCount++;
		}

		public QueueItem Dequeue()
		{
			// Throws on an empty queue. Callers can check First, which returns null instead.
			QueueItem file = queue[0];
			queue.RemoveAt(0);
			return file;
		}

        public void RemoveItem(lv.torvovio.shared.UploadingFile i)
		{
            // List.Remove uses Equals, so this removes an entry only if QueueItem equality matches
            // on the uploading file.
            queue.Remove(new QueueItem(null, i));
		}


        public void RemoveItem(QueueItem item)
        {
            queue.Remove(item);
        }

		public void Clear()
		{
			queue.Clear();
			beginingCount = 0;
		}

        public void AddInFront(QueueItem item)
        {
            // Puts an item back at the head without counting it as a new enqueue.
            queue.Insert(0, item);
        }

        public IEnumerator<QueueItem> GetEnumerator()
        {
            return queue.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
