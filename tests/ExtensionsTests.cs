/*
 * Tests the Calterel.Utilities extension methods, one area per test: lazy creation, async actions,
 * type dispatch, string cutting and formatting, paging, sequence helpers, nested grouping, Web
 * Forms controls and enums. Person nests Address so that FormatWith can resolve a dotted property
 * path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Calterel.Utilities;
using Xunit;

namespace Tests
{
	public class ExtensionsTests
	{
		/// <summary>
		/// Only Small has a friendly name, so Large tests the fall-back to the member name.
		/// </summary>
		public enum Size
		{
			[FriendlyName("Very small")]
			Small = 1,
			Large = 4
		}

		public class Address
		{
			public string City { get; set; }
		}

		public class Person
		{
			public string Name { get; set; }
			public double Age { get; set; }
			public Address Address { get; set; }
		}

		[Fact]
		public void LazyGetReturnsANewInstanceForNull()
		{
			StringBuilder builder = null;
#pragma warning disable 618
			Assert.Equal("x", builder.LazyGet("x").ToString());
#pragma warning restore 618
			Assert.Null(builder);
		}

		[Fact]
		public void DoAsyncRunsTheActionOnAnotherThreadThenTheCallback()
		{
			int actionThread = 0;
			string seen = null;
			ManualResetEvent done = new ManualResetEvent(false);
			Action<string> action = s => { seen = s; actionThread = Thread.CurrentThread.ManagedThreadId; };

			// The callback sets the event after the action, so once WaitOne succeeds within five
			// seconds, both captured values are written.
			action.DoAsync("arg", () => done.Set());

			Assert.True(done.WaitOne(5000));
			Assert.Equal("arg", seen);
			Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, actionThread);
		}

		[Fact]
		public void ToBinaryStringWritesTheBits()
		{
			Assert.Equal("0", 0.ToBinaryString());
			Assert.Equal("101", 5.ToBinaryString());
		}

		[Fact]
		public void WithAsAndReturnAsDispatchOnTheType()
		{
			object text = "text";
			string got = null;
			Assert.True(text.WithAs<string>(s => got = s));
			Assert.Equal("text", got);
			Assert.False(text.WithAs<Person>(p => got = null));
			Assert.False(((object)null).WithAs<string>(s => got = null));

			// With two types, true means the first type matched; below, a match on the second
			// gives false, and a match on neither throws InvalidCastException.
			Assert.True(text.WithAs<string, Person>(s => { }, p => { }));
			Assert.False(text.WithAs<Person, string>(p => { }, s => { }));
			Assert.Throws<InvalidCastException>(() => text.WithAs<Person, Address>(p => { }, a => { }));

			Assert.Same(text, text.ReturnAs<string>());
			Assert.Null(text.ReturnAs<Person>());
		}

		[Fact]
		public void StringHelpersCutTheText()
		{
			// The second argument is an exclusive end index, not a length, so the result is
			// characters 1 to 3.
			Assert.Equal("ell", "hello".Substr(1, 4));

			Assert.Equal("short", "short".Clip(5, true));
			Assert.Equal("hello ...", "hello world".Clip(5, true));
			// A limit of 6 gives the same text as 5, so the space at the cut is not kept before
			// the marker.
			Assert.Equal("hello ...", "hello world".Clip(6, true));
			Assert.Equal("hello", "hello world".Clip(5, false));

			Assert.Equal("b.c", "a.b.c".EverythingAfter('.', false));
			Assert.Equal("c", "a.b.c".EverythingAfter('.', true));
		}

		[Fact]
		public void FormatWithFillsNamedValues()
		{
			Person person = new Person { Name = "Ann", Age = 1.5, Address = new Address { City = "Oslo" } };

			Assert.Equal("Ann is 1.5 in Oslo", "{Name} is {Age:0.0} in {Address.City}".FormatWith(person));
			// German culture formats 1.5 with a decimal comma.
			Assert.Equal("1,5", "{Age:0.0}".FormatWith(new CultureInfo("de-DE"), person));
			Assert.Equal("7!", "{0}!".FormatWith(7));
			Assert.Throws<ArgumentNullException>(() => ((string)null).FormatWith(person));
		}

		[Fact]
		public void ToPagedListTakesOnePage()
		{
			IQueryable<int> source = Enumerable.Range(1, 10).AsQueryable();

			Assert.Equal(new[] { 4, 5, 6 }, source.ToPagedList(1, 3));
			// Page 3 of size 3 skips nine items, leaving a partial page of one.
			Assert.Equal(new[] { 10 }, source.ToPagedList(3, 3));
		}

		[Fact]
		public void SequenceHelpersVisitEachItem()
		{
			Assert.Equal("a, b, c", new[] { "a", "b", "c" }.ToStringList());
			Assert.Equal("", new string[0].ToStringList());

			List<int> seen = new List<int>();
			new[] { 1, 2 }.ForEach(seen.Add);
			Assert.Equal(new[] { 1, 2 }, seen);

			// PassThrough is lazy: the action runs only when ToArray enumerates, which adds 3 and
			// 4.
			IEnumerable<int> passed = new[] { 3, 4 }.PassThrough(seen.Add);
			Assert.Equal(2, seen.Count);
			Assert.Equal(new[] { 3, 4 }, passed.ToArray());
			Assert.Equal(new[] { 1, 2, 3, 4 }, seen);
		}

		[Fact]
		public void GroupByManyNestsTheGroups()
		{
			string[] words = { "apple", "avocado", "axe", "bean" };

			GroupResult[] groups = words.GroupByMany(w => w[0], w => w.Length).ToArray();

			Assert.Equal(new[] { "a (3)", "b (1)" }, groups.Select(g => g.ToString()));
			Assert.Equal(new[] { "apple", "avocado", "axe" }, groups[0].Items.Cast<string>());
			GroupResult[] lengths = groups[0].SubGroups.ToArray();
			// Subgroups keep the order in which the lengths first appear rather than sorted order,
			// and SubGroups on the last level is null.
			Assert.Equal(new[] { "5 (1)", "7 (1)", "3 (1)" }, lengths.Select(g => g.ToString()));
			Assert.Null(lengths[0].SubGroups);
		}

		[Fact]
		public void FormatSpanPutsTheControlsInTheText()
		{
			HtmlGenericControl span = "{0} = {1}".FormatSpan(new LiteralControl("a"), new LiteralControl("b"));

			StringWriter writer = new StringWriter();
			span.RenderControl(new HtmlTextWriter(writer));
			Assert.Equal("<span>a = b</span>", writer.ToString());
			Assert.Throws<FormatException>(() => "{0} = {1}".FormatSpan(new LiteralControl("a")));
		}

		[Fact]
		public void AddAllAddsEachControl()
		{
			Control parent = new Control();
			LiteralControl first = new LiteralControl("a");
			LiteralControl second = new LiteralControl("b");

			// The null argument adds nothing, so first and second take indexes 0 and 1; the
			// overload below adds the converter's result for each item.
			parent.Controls.AddAll(null, first, second);
			parent.Controls.AddAll(new Control[] { first }, c => new LiteralControl(((LiteralControl)c).Text + "!"));

			Assert.Same(first, parent.Controls[0]);
			Assert.Same(second, parent.Controls[1]);
			Assert.Equal("a!", ((LiteralControl)parent.Controls[2]).Text);
		}

		[Fact]
		public void EnumHelpersReadNamesValuesAndFriendlyNames()
		{
			Dictionary<string, int> values = typeof(Size).ToDictionary<int>();

			Assert.Equal(new Dictionary<string, int> { { "Small", 1 }, { "Large", 4 } }, values);
			// A type that is not an enum throws ArgumentException.
			Assert.Throws<ArgumentException>(() => typeof(Person).ToDictionary<int>());
			Assert.Equal("Very small", Size.Small.GetFriendlyName());
			Assert.Equal("Large", Size.Large.GetFriendlyName());
		}
	}
}
