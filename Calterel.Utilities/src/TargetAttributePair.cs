using System;
using System.Linq;
using System.Reflection;

namespace Calterel.Utilities
{
	/// <summary>
	/// Uses reflection to provide attributes associated with a type/property.
	/// </summary>
	public class TargetAttributePair
	{
		public object Target { get; set; }
		public Attribute Attribute { get; set; }

		public TargetAttributePair(object target, Attribute attribute)
		{
			Target = target;
			Attribute = attribute;
		}

		/// <summary>
		/// Get all properties on a given type that has the given attribute.
		/// </summary>
		/// <typeparam name="TAttribute"></typeparam>
		/// <param name="type"></param>
		/// <returns></returns>
		public static TargetAttributePair[] GetPropertyPairs<TAttribute>(Type type) where TAttribute : Attribute
		{
			// Only public properties are scanned. Single throws when a property carries the
			// attribute more than once, which requires AllowMultiple.
			var found =
				from prop in type.GetProperties()
				select new { prop = prop, atts = prop.GetCustomAttributes(typeof(TAttribute), false) } into e
				where e.atts.Any()
				select new TargetAttributePair(e.prop, (TAttribute)e.atts.Single());

			// ToArray runs the query here, so failures surface at the call.
			return found.ToArray();
		}

		/// <summary>
		/// Get all types of a given assembly that have the given attribute.
		/// </summary>
		/// <typeparam name="TAttribute"></typeparam>
		/// <param name="assembly"></param>
		/// <returns></returns>
		public static TargetAttributePair[] GetClassPairs<TAttribute>(Assembly assembly) where TAttribute : Attribute
		{
			// GetTypes throws if any type fails to load; Single again requires at most one
			// instance per type.
			var found =
				from type in assembly.GetTypes()
				select new { type = type, atts = type.GetCustomAttributes(typeof(TAttribute), false) } into e
				where e.atts.Any()
				select new TargetAttributePair(e.type, (TAttribute)e.atts.Single());

			return found.ToArray();
		}
	}
}
