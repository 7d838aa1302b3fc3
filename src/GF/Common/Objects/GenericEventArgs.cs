/*
 * Wraps one value of any type as event arguments; the value is set once, at construction.
 */
using System;

namespace GF.Common.Objects
{
	public class GenericEventArgs<T> : EventArgs
	{
		public GenericEventArgs(T value)
		{
			Value = value;
		}

		public T Value { get; private set; }
	}
}
