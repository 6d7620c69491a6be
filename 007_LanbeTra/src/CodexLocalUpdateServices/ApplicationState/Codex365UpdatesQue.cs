/*
 * Keeps one process-wide queue of update packages, shared through the static state property. Every
 * list operation takes the same instance lock, so adds, removals and clears from different request
 * threads do not interleave. Adding tests an item by object reference, but removing finds it by
 * package file name.
 */
namespace CodexLocalUpdateServices.ApplicationState
{
	public class Codex365UpdatesQue
	{
		static volatile Codex365UpdatesQue _state;
		private Codex365UpdatesQue()
		{
			this.UpdateQue = new List<UpdateQueItem>();
		}

		private readonly static object syncRoot = new object();

		/// <summary>
		/// Double-checked locking: the first null test skips the lock once the queue exists. The
		/// second test, inside the lock, stops two threads that both saw null from each creating a
		/// queue.
		/// </summary>
		public static Codex365UpdatesQue state
		{

			get
			{
				if (_state == null)
				{
					lock (syncRoot)
					{
						if (_state == null)
						{
							_state = new Codex365UpdatesQue();
						}

					}
				}

				return _state;
			}
		}

		private readonly object Locker = new object();

		private List<UpdateQueItem> UpdateQue = new List<UpdateQueItem>();
		public void ClearUpdateQue()
		{
			lock (Locker)
			{
				UpdateQue.Clear();
			}
		}
		public bool AddUpdateTo(UpdateQueItem newQueItem)
		{

			lock (Locker)
			{
				// UpdateQueItem does not override Equals, so this rejects only the same instance;
				// a new item with an equal file name is still added.
				if (UpdateQue.Contains(newQueItem))
				{
					return false;
				}
				UpdateQue.Add(newQueItem);
				return true;
			}
		}

		public void Remove(UpdateQueItem QueItem)
		{
			lock (Locker)
			{
				for (int i = 0; i < UpdateQue.Count; i++)
				{
					// Only the first item with a matching file name is removed; later duplicates
					// stay queued.
					if (UpdateQue[i].updatePackageFileName == QueItem.updatePackageFileName)
					{
						UpdateQue.RemoveAt(i);
						break;
					}
				}
			}
		}

		public void Remove(string updatename)
		{
			lock (Locker)
			{
				for (int i = 0; i < UpdateQue.Count; i++)
				{
					if (UpdateQue[i].updatePackageFileName == updatename)
					{
						UpdateQue.RemoveAt(i);
						break;
					}
				}
			}
		}
		/// <summary>
		/// Returns the shared list itself, not a copy, so the lock covers only the fetch of the
		/// reference.
		/// </summary>
		public List<UpdateQueItem> GetUpdateQue()
		{
			lock (Locker)
			{
				return UpdateQue;
			}
		}





	}

	public class UpdateQueItem
	{
		public int begin { get; set; }
		public int end { get; set; }
		public string updatePackageFileName { get; set; }
		public string updatePackagePassword { get; set; }

		public bool offlinemode { get; set; }

	}
}
