namespace torneTec.Common.MessageHandler
{
	using System;
	using System.Globalization;
	using System.Runtime.InteropServices;

	/// <summary>
	/// List items with specification about type.
	/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("F9D8C072-E418-4193-9ABA-A67CDAB36266")]
	[ComVisible(true)]
	[ComDefaultInterface(typeof(IParameterListItem))]
	public sealed class ParameterListItem : IParameterListItem, IEquatable<ParameterListItem>
    {
		private object paramValue;
		private string linkInfo;

		public ParameterListItem()
		{
		}

		public ParameterListItem(object value)
		{
			this.paramValue = value;
		}

		public ParameterListItem(object value, string linkInfo)
		{
			this.paramValue = value;
			this.linkInfo = linkInfo;
		}

		public object Value
        {
	        get
	        {
		        return this.paramValue;
	        }

	        set
	        {
		        this.paramValue = value;
	        }
        }

		public string LinkInfo
        {
	        get
	        {
		        return this.linkInfo;
	        }

	        set
	        {
		        this.linkInfo = value;
	        }
        }

		public ParameterType ParameterType
        {
	        get
	        {
                // Any non-null link info, including an empty string, makes the item a link.
                if (this.linkInfo != null)
		        {
			        return ParameterType.Link;
		        }

                return ParameterType.Parameter;
	        }
        }

		/// <summary>Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</summary>
		/// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.</returns>
		public override string ToString()
        {
			return string.Format(CultureInfo.InvariantCulture, "Value={0}|LinkInfo={1}", this.paramValue, this.linkInfo);
        }

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			return this.Equals((ParameterListItem)obj);
		}

		/// <summary>
		/// Determines whether the specified <see cref="ParameterListItem"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		/// <param name="other">The <see cref="ParameterListItem"/> to compare with the current <see cref="T:System.Object"/>.</param>
		public bool Equals(ParameterListItem other)
		{
			if (other == null)
			{
				return false;
			}

			return object.Equals(this.paramValue, other.paramValue) && this.linkInfo == other.linkInfo;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			int paramHash = paramValue != null ? paramValue.GetHashCode() : 0;
			int linkHash = linkInfo != null ? linkInfo.GetHashCode() : 0;

			// The parameter type follows from linkInfo, so mixing it in adds no information beyond
			// linkHash.
			return paramHash ^ linkHash ^ this.ParameterType.GetHashCode();
		}

		public static bool operator ==(ParameterListItem a, ParameterListItem b)
		{
			// If both are null, or both are same instance, return true.
			// The ReferenceEquals method is used to avoid call to the overloaded == operator.
			if (object.ReferenceEquals(a, b))
			{
				return true;
			}

			// If one is null, but not both, return false.
			// The ReferenceEquals method is used to avoid call to the overloaded == operator.
			if (((object)a == null) || ((object)b == null))
			{
				return false;
			}

			// Return true if the fields match:
			return a.Equals(b);
		}

		public static bool operator !=(ParameterListItem a, ParameterListItem b)
		{
			return !(a == b);
		}
    }
}
