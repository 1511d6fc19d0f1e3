using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections;

namespace Calterel.Utilities
    {

	    /// <summary>
	    /// Provides put helper methods to extend the functionality of a number of standard classes in a fluid way.
	    /// </summary>
	    public static class Extensions
	    {

		    /// <summary>
		    /// Initializes the given reference with a new instance of <typeparamref name="T"/> if it is null.
		    /// </summary>
		    /// <typeparam name="T">The type of the reference.</typeparam>
		    /// <param name="obj">The object to extend.</param>
		    /// <param name="args">The arguments to pass to the constructor of <typeparamref name="T"/>.</param>
		    /// <returns>The given object, or a new instance if it was null.</returns>
		    [Obsolete("Does not scope correctly. obj is never set outside of the scope of the Extension method.")]
		    public static T LazyGet<T>(this T obj, params object[] args)
			    where T : class
		    {
			    if (obj == null)
			    {
				    obj = (T)Activator.CreateInstance(typeof(T), args);
			    }
			    return obj;
		    }

		    /// <summary>
		    /// Provides a trampoline function between the asynchronous callback method and its Action object.
		    /// </summary>
		    /// <typeparam name="TInput">Input type for the input <see cref="Action"/> object.</typeparam>
		    /// <param name="f">The object to extend.</param>
		    /// <param name="arg">The input to provide the underlying function as it is run on another thread.</param>
		    /// <param name="callback">The <see cref="Action"/> to fire off as the callback.</param>
		    /// <returns>An instance of <see cref="IAsyncResult"/> that is returned by the underlying Action.BeginInvoke method.</returns>
		    public static IAsyncResult DoAsync<TInput>(this Action<TInput> f, TInput arg, Action callback)
		    {
                /**
                 * This method isn't rocket science, so here's an explanation for the sake of future maintainers...
                 * 
                 * We need to bridge our raw callback delegate to be run as an Action instead of a method.
                 * Start up an asynchronous call that will pass the result object as the callback method.
                 * The callback method will then invoke our lambda function (as defined below) as an Action.Invoke;
                 *  the x -- x being the ultimately passed result object -- is simply bypassed and discarded.
                 */
			    return f.BeginInvoke(arg, x => { callback(); }, null);
		    }

		    public static Color NextColor(this Random r)
		    {
			    byte[] rgbBytes = new byte[3];
			    r.NextBytes(rgbBytes);
			    return Color.FromRgb(rgbBytes[0], rgbBytes[1], rgbBytes[2]);
		    }

		    public static string ToBinaryString(this int n)
		    {
			    if (n == 0) return "0";

			    StringBuilder sb = new StringBuilder(32);

			    int k = 0;
			    int i = 32;
			    bool beginEmit = false;
			    while (i-- > 0 && !(n < 0))
			    {
				    k = n % ((int)Math.Pow(2, i));
				    bool bit = k < n;
				    n = k;

				    if (beginEmit |= bit)
				    {
					    sb.Append(bit ? "1" : "0");
				    }
			    }

			    return sb.ToString();
		    }

		    public static bool WithAs<TAs>(this object o, Action<TAs> action)
			    where TAs : class
		    {
			    if (o == null || action == null) return false;

			    TAs s = o as TAs;
			    if (null == s) return false;

			    action(s);
			    return true;   // the action was done
		    }

		    public static bool WithAs<TAs, TOtherwise>(this object o, Action<TAs> isAction, Action<TOtherwise> isNotAction)
			    where TAs : class
			    where TOtherwise : class
		    {
			    if (o.WithAs<TAs>(isAction)) return true;
			    if (o.WithAs<TOtherwise>(isNotAction)) return false;

			    throw new InvalidCastException("Object must be an instance of either Type <TAs> or <TOtherwise>");
		    }

		    public static TAs ReturnAs<TAs>(this object o)
			    where TAs : class
		    {
			    TAs a = (o as TAs);
			    if (null == a) return null;
			    else return a;
		    }

		    public static string Substr(this string s, int start, int end)
		    {
			    int length = end - start;
			    return s.Substring(start, length);
		    }

		    public static string Clip(this string s, int length, bool useElipses)
		    {
			    if (s.Length <= length)
			    {
				    return s;
			    }
			    else
			    {
				    string clipped = s.Substring(0, length);
				    if (useElipses)
				    {
					    clipped += clipped.EndsWith(" ") ? "..." : " ...";
				    }
				    return clipped;
			    }
		    }

		    public static string EverythingAfter(this string s, char startAt, bool useLastIndex)
		    {
			    int start = (useLastIndex ? s.LastIndexOf(startAt) : s.IndexOf(startAt)) + 1;
			    return s.Substring(start);
		    }

		    public static string FormatWith(this string format, object source)
		    {
			    return FormatWith(format, null, source);
		    }


		    public static string FormatWith(this string format, IFormatProvider provider, object source)
		    {
			    if (format == null)
				    throw new ArgumentNullException("format");

			    Regex r = new Regex(@"(?<start>\{)+(?<property>[\w\.\[\]]+)(?<format>:[^}]+)?(?<end>\})+",
			  RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
			    List<object> values = new List<object>();
			    string rewrittenFormat = r.Replace(format, delegate(Match m)
			    {
				    Group startGroup = m.Groups["start"];
				    Group propertyGroup = m.Groups["property"];
				    Group formatGroup = m.Groups["format"];
				    Group endGroup = m.Groups["end"];

				    values.Add((propertyGroup.Value == "0")
					    ? source
					    : DataBinder.Eval(source, propertyGroup.Value));

				    return new string('{', startGroup.Captures.Count) + (values.Count - 1) + formatGroup.Value
					    + new string('}', endGroup.Captures.Count);
			    });

			    return string.Format(provider, rewrittenFormat, values.ToArray());
		    }

		    public static PagedList<T> ToPagedList<T>(this IQueryable<T> source, int index, int pageSize)
		    {
			    return new PagedList<T>(source, index, pageSize);
		    }

		    public static string ToStringList(this IEnumerable items)
		    {
			    StringBuilder builder = new StringBuilder();
			    foreach (object item in items)
				    builder.AppendFormat("{0}, ", item.ToString());

			    // remove trailing comma AND space.
			    if (builder.Length >= 2)
				    builder.Remove(builder.Length - 2, 2);

			    return builder.ToString();
		    }

		    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
		    {
			    foreach (T item in items)
			    {
				    action(item);
			    }
		    }

		    public static IEnumerable<T> PassThrough<T>(this IEnumerable<T> items, Action<T> action)
		    {
			    foreach (T item in items)
			    {
				    action(item);
				    yield return item;
			    }
		    }

		    public static IEnumerable<GroupResult> GroupByMany<TElement>(this IEnumerable<TElement> elements,
			    params Func<TElement, object>[] groupSelectors)
		    {
			    if (groupSelectors.Length > 0)
			    {
				    var selector = groupSelectors.First();

				    //reduce the list recursively until zero
				    var nextSelectors = groupSelectors.Skip(1).ToArray();
				    return
					    from g in elements.GroupBy(selector)
					    select new GroupResult
					    {
						    Key = g.Key,
						    Count = g.Count(),
						    Items = g,
						    SubGroups = g.GroupByMany(nextSelectors)
					    };
			    }
			    else return null;
		    }

		    #region Extensions for UI/Web

		    /// <summary>
		    /// Format a given string with a number of controls, denoted by braces and a number.
		    /// </summary>
		    /// <param name="formatString">The string to format, e.g. "{0} = {1}".</param>
		    /// <param name="controls">Controls to push into the string for each string.</param>
		    /// <returns>An HtmlGenericControl that wraps the controls and formatted strings.</returns>
		    public static HtmlGenericControl FormatSpan(this string formatString, params Control[] controls)
		    {
			    // Create a regex to capture our format string syntax. Each { # } string is the keyword.
			    const string pattern = @"{\d}";
			    Regex r = new Regex(pattern, RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);
			    MatchCollection matches = r.Matches(formatString);
			    if (matches.Count != controls.Length) throw new FormatException("Number of controls must be same as number of substitutions in string");

			    // -- Split the string along the regex by its tokens. We now have a sequence of strings at alternating controls.
			    // We're going to take advantage of the fact that Regex matches come in presorted order by storing the character position so we can compare string/control idx.
			    string[] parts = r.Split(formatString);
			    HtmlGenericControl span = new HtmlGenericControl();
			    int i = 0;
			    for (; i < matches.Count && i < parts.Length; i++)
			    {
				    if (matches[i].Index < formatString.IndexOf(parts[i]))
				    {
					    // Add control, then split. This WAS a '{0} blah' string.
					    span.Controls.Add(controls[i]);
					    span.Controls.Add(new LiteralControl(parts[i]));
				    }
				    else
				    {
					    // Add split, then control. This WAS a 'blah {0}' string.
					    span.Controls.Add(new LiteralControl(parts[i]));
					    span.Controls.Add(controls[i]);
				    }
			    }

			    // Tie up one remaining bit cleanly.
			    if (i < parts.Length)
			    {
				    span.Controls.Add(new LiteralControl(parts[i]));
			    }
			    else if (i < matches.Count)
			    {
				    span.Controls.Add(controls[i]);
			    }

			    // done!
			    return span;
		    }

		    /// <summary>
		    /// Add multiple controls to a ControlCollection
		    /// </summary>
		    /// <param name="collection">The ControlCollection to add items to.</param>
		    /// <param name="controls"><see cref="Control"/> instances to add.</param>
		    public static void AddAll(this ControlCollection collection, Control[] controls, Func<Control,Control> controlAction)
		    {
			    AddAll(collection, controlAction, controls);
		    }

		    /// <summary>
		    /// Add multiple controls to a ControlCollection
		    /// </summary>
		    /// <param name="collection">The ControlCollection to add items to.</param>
		    /// <param name="controls"><see cref="Control"/> instances to add.</param>
		    public static void AddAll(this ControlCollection collection, Func<Control, Control> controlAction, params Control[] controls)
		    {
			    foreach (var c in controls)
			    {
				    var cc = c;
				    if (controlAction != null)
				    {
					    cc = controlAction(c);
				    }
				    collection.Add(cc);
			    }
		    }
		    #endregion

		    /// <summary>
		    /// Provide an extension method for an Enum to take the type itself and produce Mapping of Name to Value.
		    /// </summary>
		    /// <typeparam name="TUnderlyingType">The underlying type for the enum and its elements. Must be a primitive, e.g. int, etc. int32 is assumed.</typeparam>
		    /// <param name="enumType">The type of enum to convert into lookup values and Mappings.</param>
		    /// <returns>A <see cref="Dictionary"/> whose KeyValuePair objects contain enum type Names (string) mapped to its primitive Value.</returns>
		    public static Dictionary<string, TUnderlyingType> ToDictionary<TUnderlyingType>(this Type enumType)
		    {
			    if (!enumType.IsEnum)
			    {
				    throw new ArgumentException("Not an enum");
			    }
			    Array elements = Enum.GetValues(enumType);
			    string[] names = Enum.GetNames(enumType);

			    Dictionary<string, TUnderlyingType> keyvalues = new Dictionary<string, TUnderlyingType>();
			    for (int i = 0; i < names.Length; i++)
			    {
				    keyvalues.Add(names[i], (TUnderlyingType)Convert.ChangeType(elements.GetValue(i), typeof(TUnderlyingType)));
			    }

			    return keyvalues;
		    }

		    /// <summary>
		    /// Attempts to locate a <see cref="FriendlyNameAttribute"/> attribute on a given instance of an
		    /// enum value.
		    /// </summary>
		    /// <typeparam name="TEnum">The <see cref="System.Type"/> of the enum to search on.</typeparam>
		    /// <param name="e">The <typeparamref name="TEnum"/> value, as an instance. This isn't reflected, it's the raw value.</param>
		    /// <returns>A friendly string for the instance of the enum.</returns>
		    /// <remarks>
		    /// Modified version of the following from StackOverflow:
		    /// http://stackoverflow.com/questions/982411/attribute-on-enum-value
		    /// </remarks>
		    public static string GetFriendlyName<TEnum>(this TEnum e)
		    {
			    var fields = e.GetType().GetFields();
			    var q = fields.Select(field => new
			    {
				    fi = field,
				    fn = field.GetCustomAttributes(typeof(FriendlyNameAttribute), false).SingleOrDefault()
			    })
			    .Where(f => (int)f.fi.GetValue(e) == Convert.ToInt32(e) && f.fn != null)
			    .Select(o => o.fn);
			    var val = q.SingleOrDefault();
			    return val == null ? e.ToString() : ((FriendlyNameAttribute)val).Value;
		    }
	    }
    }
