/*
 * One file-list entry whose FileName and Description are kept as named string parameters of the
 * native folder. Both properties look the parameter up on each access through GetParameter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using RecoStar.Parameter;
namespace RecoStar
{
	public class PFileListItem : PFolder
	{
		internal override PObject CloneWrapper()
		{
			return new PFileListItem();
		}

		internal unsafe PFileListItem()
		{
			bool flag = false;
			try
			{
				this.m_Pointer = (stdapi.IObject*)((void*)IntPtr.Zero);
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public new static PFileListItem FromString(string serial)
		{
			return (PFileListItem)PFolder.FromString(serial);
		}

		public string Description
		{
			get
			{
				// A missing "Description" parameter reads as an empty string, never null.
				PParameter parameter = this.GetParameter("Description");
				if (parameter == null)
				{
					return string.Empty;
				}
				return parameter.StringValue;
			}
			set
			{
				// If the parameter does not exist the value is dropped without an error, so a
				// later read returns an empty string.
				PParameter parameter = this.GetParameter("Description");
				if (parameter != null)
				{
					parameter.StringValue = value;
				}
			}
		}

		public string FileName
		{
			get
			{
				// Same lookup rule as Description: a missing "FileName" reads as an empty string,
				// and writing to it does nothing.
				PParameter parameter = this.GetParameter("FileName");
				if (parameter == null)
				{
					return string.Empty;
				}
				return parameter.StringValue;
			}
			set
			{
				PParameter parameter = this.GetParameter("FileName");
				if (parameter != null)
				{
					parameter.StringValue = value;
				}
			}
		}
	}
}
