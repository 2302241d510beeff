/*
 * Checks the converter's helper rules directly, without the form: number parsing, the text form of
 * a transformation, natural string ordering, rotation matrices, the Gauss elimination steps, and
 * camera lookup in a version 4 scene.
 */
using System;
using System.Xml;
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
			// Text that is not a number throws ApplicationException, while an empty string reads
			// as 0.
			Assert.Throws<ApplicationException>(() => LDrawXML.ToDouble("abc"));
		}

		[Fact]
		public void TransformationFromTextFlipsYAndZAndScalesTheOffset()
		{
			var transformation = new Transformation("1,2,3,4,5,6,7,8,9,1,2,3");
			// Worked through: the offset 1,2,3 times 25 gives 25, 50, 75, with y and z negated,
			// and the nine matrix entries follow with the same sign changes.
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
			// Runs of digits compare by value, so 10 sorts after 9 and after 2.
			Assert.True(comparer.Compare("10", "9") > 0);
		}

		[Fact]
		public void MatrixInverseUndoesARotationAndAQuarterTurnKeepsTheSignOfAngleY()
		{
			var turn = new Matrix(0, 0, 1, Math.PI / 2);
			Assert.True(turn.Mul(turn.Inverse()).IsEqual(new Matrix(1, 0, 0, 0, 1, 0, 0, 0, 1)));
			// A rotation about y reads back in degrees with its sign reversed, and the quarter
			// turn gives exactly -90.
			Assert.Equal(-45, new Matrix(0, 1, 0, Math.PI / 4).GetAngleY(), 2);
			Assert.Equal(-90, new Matrix(0, 1, 0, Math.PI / 2).GetAngleY());
		}

		[Fact]
		public void GaussStepsPivotAZeroDiagonalAndSolveACompressedSystem()
		{
			var swapped = new double[,] { { 0, 1, 0 }, { 1, 0, 0 }, { 0, 0, 1 } };
			// A zero on the diagonal is pivoted away by swapping rows, leaving the identity, and
			// the return value 0 is asserted.
			Assert.Equal(0, Matrix.LR(swapped));
			Assert.Equal(new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { 0, 0, 1 } }, swapped);

			// L = (1 0 0, 2 1 0, 1 3 1) below and U = (2 1 1, 0 1 2, 0 0 3) on and above the
			// diagonal, with L U x = (7, 22, 40) in column 3, so x = (1, 2, 3).
			var compressed = new double[,] { { 2, 1, 1, 7 }, { 2, 1, 2, 22 }, { 1, 3, 3, 40 } };
			var x = new double[3];
			Matrix.Lgl_V_Elim(compressed);
			Assert.Equal(0, Matrix.Lgl_R_Elim(compressed, x));
			Assert.Equal(new double[] { 1, 2, 3 }, x);
		}

		[Fact]
		public void Version4SceneResolvesItsCamera()
		{
			var document = new XmlDocument();
			document.LoadXml(Models.Version4);
			var lxfml = new LXFML4.LxfmlNode(document.DocumentElement);
			// Cameras go into a static table keyed by refID, and the scene's cameraRefID resolves
			// to that same instance.
			Assert.Same(LXFML4.LxfmlNode.UniqueCameras["0"], lxfml.Scene.Camera);
		}
	}
}
