using System;
using System.Collections.Generic;

namespace GF.Common.Objects
{
	/// <summary>
	/// Undo/redo of AppGlobals.DataFile. Undo and Redo replace AppGlobals.DataFile with a restored copy,
	/// so whoever listens to DataFile events must subscribe again afterwards.
	/// </summary>
	public class DataFileHistory
	{
		private readonly AppGlobals appGlobals;
		private readonly Stack<DataFileMemento> undo = new Stack<DataFileMemento>();
		private readonly Stack<DataFileMemento> redo = new Stack<DataFileMemento>();

		public DataFileHistory(AppGlobals appGlobals)
		{
			this.appGlobals = appGlobals;
		}

		/// <summary>Raised by Save, Undo, Redo and Clear; may come on a worker thread.</summary>
		public event EventHandler HistoryChanged;

		public bool CanUndo
		{
			get { return undo.Count > 0; }
		}

		public bool CanRedo
		{
			get { return redo.Count > 0; }
		}

		public DataFileMemento PeekUndo()
		{
			return undo.Count > 0 ? undo.Peek() : null;
		}

		public DataFileMemento PeekRedo()
		{
			return redo.Count > 0 ? redo.Peek() : null;
		}

		/// <summary>Snapshots the current data file; call it before changing it.</summary>
		public void Save(string actionName)
		{
			undo.Push(new DataFileMemento(actionName, appGlobals.DataFile));
			redo.Clear();
			OnHistoryChanged();
		}

		public void Undo()
		{
			Move(undo, redo);
		}

		public void Redo()
		{
			Move(redo, undo);
		}

		public void Clear()
		{
			undo.Clear();
			redo.Clear();
			OnHistoryChanged();
		}

		private void Move(Stack<DataFileMemento> from, Stack<DataFileMemento> to)
		{
			DataFileMemento memento = from.Pop();
			to.Push(new DataFileMemento(memento.ActionName, appGlobals.DataFile));
			appGlobals.DataFile = memento.Restore();
			appGlobals.DataFile.IsDirty = true;
			OnHistoryChanged();
		}

		private void OnHistoryChanged()
		{
			if (HistoryChanged != null)
				HistoryChanged(this, EventArgs.Empty);
		}
	}
}
