/*
 * Tests the Util, Security, Images and TargetAttributePair helpers. The test class doubles as a
 * reflection fixture: the class and its Value property carry Description attributes, while Other
 * has none.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using Calterel.Utilities;
using Xunit;

namespace Tests
{
	[Description("utilities")]
	public class UtilitiesTests
	{
		[Description("value")]
		public int Value { get; set; }

		public int Other { get; set; }

		[Fact]
		public void LazyGetCreatesOnceAndSetsTheTarget()
		{
			StringBuilder target = null;

			// The first call creates a builder from the argument and stores it through the ref;
			// the second finds target already set and returns it, ignoring "y".
			StringBuilder created = Util.LazyGet(ref target, "x");

			Assert.Same(created, target);
			Assert.Equal("x", target.ToString());
			Assert.Same(created, Util.LazyGet(ref target, "y"));
		}

		[Fact]
		public void CoalesceGivesTheFirstNonNull()
		{
			Assert.Equal("a", Util.Coalesce(null, "a", "b"));
			Assert.Null(Util.Coalesce(null, null));
		}

		[Fact]
		public void ReflectionHelpersPairTargetsWithAttributes()
		{
			TargetAttributePair property = Assert.Single(TargetAttributePair.GetPropertyPairs<DescriptionAttribute>(typeof(UtilitiesTests)));
			Assert.Equal(typeof(UtilitiesTests).GetProperty("Value"), property.Target);
			Assert.Equal("value", ((DescriptionAttribute)property.Attribute).Description);

			TargetAttributePair type = Assert.Single(TargetAttributePair.GetClassPairs<DescriptionAttribute>(typeof(UtilitiesTests).Assembly));
			Assert.Equal(typeof(UtilitiesTests), type.Target);

			// With no argument, GetAttributes finds the one Description on this test class, as the
			// assembly and type overloads do; the library's own assembly has none.
			Assert.Equal("utilities", Assert.Single(Util.GetAttributes<DescriptionAttribute>()).Description);
			Assert.Single(Util.GetAttributes<DescriptionAttribute>(Assembly.GetExecutingAssembly()));
			Assert.Single(Util.GetAttributes<DescriptionAttribute>(typeof(UtilitiesTests)));
			Assert.Empty(Util.GetAttributes<DescriptionAttribute>(typeof(Util).Assembly));
		}

		[Fact]
		public void ImagesRoundTripThroughJpegBytes()
		{
			byte[] bytes = new Bitmap(4, 3).ToByteArray();

			// The bytes begin with FF D8, the JPEG start-of-image marker.
			Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { bytes[0], bytes[1] });
			Image image = Images.ConvertToImage(bytes);
			Assert.Equal(new Size(4, 3), image.Size);
		}

		[Fact]
		public void SecurityMakesPasswordsHashesAndSalts()
		{
			string password = Security.GenerateRandomPassword(50);
			Assert.Equal(50, password.Length);
			Assert.All(password, c => Assert.InRange(c, '0', 'y'));

			// The digest is 32 uppercase hex characters, for the 16 bytes of an MD5 hash.
			Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Security.GenerateMD5Hash("ab", "c"));

			string salt = Security.GenerateSalt(32);
			Assert.NotEmpty(salt);
			Assert.NotEqual(salt, Security.GenerateSalt(32));
			// The length argument counts random bytes before Base64 encoding.
			Assert.Equal(32, Convert.FromBase64String(salt).Length);
		}
	}
}
