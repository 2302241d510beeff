using System;
using Common;
using Xunit;

namespace LDD2LDraw.Tests
{
	public class RuleTests
	{
		[Fact]
		public void ToDoubleReadsShortFormsAndRejectsText()
		{
			Assert.Equal(0.5, LDrawXML.ToDouble(".5"));
			Assert.Equal(-0.5, LDrawXML.ToDouble("-.5"));
			Assert.Equal(0.5, LDrawXML.ToDouble("+.5"));
			Assert.Equal(0, LDrawXML.ToDouble(""));
			Assert.Equal(1.25, LDrawXML.ToDouble("1.25"));
			Assert.Throws<ApplicationException>(() => LDrawXML.ToDouble("abc"));
		}

		[Fact]
		public void TransformationFromTextFlipsYAndZAndScalesTheOffset()
		{
			var transformation = new Transformation("1,2,3,4,5,6,7,8,9,1,2,3");
			Assert.Equal("25 -50 -75 1 -4 -7 -2 5 8 -3 6 9", transformation.ToString(4));
		}

		[Fact]
		public void AlphanumCompOrdersNumberRunsAsNumbers()
		{
			var comparer = new AlphanumComp();
			Assert.True(comparer.Compare("Test2.xml", "Test10.xml") < 0);
			Assert.True(comparer.Compare("Test10.xml", "Test2.xml") > 0);
			Assert.True(comparer.Compare("a1", "b1") < 0);
			Assert.Equal(0, comparer.Compare("Test2.xml", "Test2.xml"));
			Assert.True(comparer.Compare("", "x") < 0);
			Assert.True(comparer.Compare("10", "9") > 0);
		}
	}
}
