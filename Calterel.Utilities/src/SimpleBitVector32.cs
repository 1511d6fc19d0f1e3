using System;

namespace Calterel.Utilities
{
	/// <summary>
	/// Holds the bits of an enum value.
	/// </summary>
	/// <typeparam name="TEnum">The type of the enum.</typeparam>
	public class SimpleBitVector32<TEnum>
	{
		private readonly int data;

		public SimpleBitVector32(TEnum value)
		{
			data = Convert.ToInt32(value);
		}
	}
}
