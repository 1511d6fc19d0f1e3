using System;

namespace Calterel.Utilities
{
	/// <summary>
	/// Gives an enum value a friendly name, read by <see cref="Extensions.GetFriendlyName"/>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class FriendlyNameAttribute : Attribute
	{
		public string Value { get; private set; }

		public FriendlyNameAttribute(string value)
		{
			Value = value;
		}
	}
}
