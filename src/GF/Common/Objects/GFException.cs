using System;
using System.Collections.Generic;
using BRIRETO.Localization;

namespace GF.Common.Objects
{
	/// <summary>
	/// An error to show to the user: the text (Res text for a GFErrors member) formatted with the parameters.
	/// </summary>
	public class GFException : Exception
	{
		private readonly string text;
		private readonly List<object> parameters = new List<object>();

		public GFException(GFErrors error)
			: this(error == GFErrors.AccountNameIsEmpty ? Res.accountNameCannotBeEmpty : Res.accountAlreadyExists)
		{
			ErrorKey = error.ToString();
		}

		public GFException(string keyOrMessage)
			: this(keyOrMessage, null)
		{
		}

		public GFException(string keyOrMessage, Exception innerException)
			: base(keyOrMessage, innerException)
		{
			text = keyOrMessage;
			ErrorKey = keyOrMessage;
		}

		/// <summary>The GFErrors member name or the text the exception was made with.</summary>
		public string ErrorKey { get; private set; }

		public void AddParameter(string value)
		{
			parameters.Add(value);
		}

		public override string Message
		{
			get
			{
				if (text == null || parameters.Count == 0)
					return base.Message;
				return String.Format(text, parameters.ToArray());
			}
		}
	}
}
