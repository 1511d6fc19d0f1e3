using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Calterel.Utilities
{
	/// <summary>
	/// Provides a utility for a given concern that may not have a specific Util instance associated.
	/// </summary>
    public static class Util
    {

	    #region LazyGet
	    /// <summary>
	    /// Provides support to initialize a reference that is passed by reference.
	    /// </summary>
	    /// <typeparam name="T">The type of the reference.</typeparam>
	    /// <param name="target">The reference to change if not initialized. This value is passed by Reference and set to an initialied object.</param>
	    /// <param name="args">The arguments to pass to the constructor to the related type <typeparamref name="T"/></param>
	    /// <returns></returns>
	    /// <remarks>Similar to the <see cref="Extensions.LazyGet"/> method, but paired set outside its scope.</remarks>
	    public static T LazyGet<T>(ref T target, params object[] args)
		    where T : class
	    {
		    if (target == null)
		    {
			    target = (T)Activator.CreateInstance(typeof(T), args);
		    }
		    return target;
	    }
	    #endregion

	    #region Reflection Helpers
	    /// <summary>
	    /// Find all attributes using reflection.
	    /// </summary>
	    /// <typeparam name="TAttribute"></typeparam>
	    /// <returns></returns>
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public static TAttribute[] GetAttributes<TAttribute>()
	    {
		    return GetAttributes<TAttribute>(Assembly.GetCallingAssembly());
	    }

	    /// <summary>
	    /// Find all attributes using reflection.
	    /// </summary>
	    /// <typeparam name="TAttribute"></typeparam>
	    /// <param name="assembly"></param>
	    /// <returns></returns>
	    public static TAttribute[] GetAttributes<TAttribute>(Assembly assembly)
	    {
		    ArrayList items = new ArrayList();
		    Type[] classes = assembly.GetTypes();
		    for (int i = 0; i < classes.Length; i++)
		    {
			    object[] atts = classes[i].GetCustomAttributes(typeof(TAttribute), false);
			    if (atts == null || atts.Length == 0) continue;

			    items.AddRange(atts);
		    }

		    return items.OfType<TAttribute>().ToArray();
	    }

	    public static TAttribute[] GetAttributes<TAttribute>(Type target)
	    {
		    return target.GetCustomAttributes(typeof(TAttribute), false).OfType<TAttribute>().ToArray();
	    }
	    #endregion

	    #region Coalesce
	    /// <summary>
	    /// Returns the first non-null instance of the given parameter array, or null if none found.
	    /// </summary>
	    /// <param name="objects">The parameters to pass.</param>
	    /// <returns>The first non-null object of the given parameter set, or null if not found.</returns>
	    public static object Coalesce(params object[] objects)
	    {
		    foreach (object o in objects)
		    {
			    if (o != null)
			    {
				    return o;
			    }
		    }
		    return null;
	    }
	    #endregion
    }
}
