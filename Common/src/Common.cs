using System;
using System.Collections.Generic;
using System.Globalization;

namespace Common {
  /// <summary>
  /// Compares strings in a correct mathematical way
  /// "Test1.xml"
  /// "Test2.xml"
  /// "Test10.xml"
  /// </summary>
  public class AlphanumComp : System.Collections.Generic.IComparer<string> {
    /// <summary>
    /// Splits both strings into alternating runs of digits and non-digits and compares run by run:
    /// digit runs compare as numbers, other runs as text. Example: "Test2" vs "Test10" has equal
    /// "Test", then 2 &lt; 10. A digit run beyond Int32 range makes Int32.Parse throw, and a null
    /// argument throws on Length.
    /// </summary>
    public int Compare(string s1, string s2) {
      //Get the length of both String
      int l1 = s1.Length;
      int l2 = s2.Length;
      int i1 = 0;
      int i2 = 0;
      while ((i1 < l1) && (i2 < l2)) {
        //Store the first char of s1
        char c1 = s1[i1];
        char c2 = s2[i2];
        char[] sb1 = new char[l1];
        int ci = 0;
        //Store the first char of s2
        char[] sb2 = new char[l2];
        int ci2 = 0;
        do {
          //append the read char to the SB
          sb1[ci++] = c1;
          //read Char from s1
          i1++;
          if (i1 < l1)
            c1 = s1[i1];
          else
            break;
        }
        //compare if the read char are numbers if both are numbers then exit the loop other whise proceed
        while (System.Char.IsDigit(c1) == System.Char.IsDigit(sb1[0]));
        do {
          sb2[ci2++] = c2;
          i2++;
          if (i2 < l2)
            c2 = s2[i2];
          else
            break;
        } while (System.Char.IsDigit(c2) == System.Char.IsDigit(sb2[0]));
        string s3 = new string(sb1);
        string s4 = new string(sb2);
        int result;
        //If both are numbers then parse them and subtract or else CompareTo function is used which returns either -1/0/1.
        if (System.Char.IsDigit(sb1[0]) && System.Char.IsDigit(sb2[0])) {
          int i3 = Int32.Parse(s3);
          int i4 = Int32.Parse(s4);
          result = i3.CompareTo(i4);
        } else {
          result = s3.CompareTo(s4);
        }
        if (result != 0) {
          //If the strings are not equal no need to move further
          return result;
        }
      }
      // All compared runs were equal, so the shorter string sorts first; an empty string sorts
      // before any non-empty one.
      return l1 - l2;
    }
  }

  /// <summary>
  /// 3x3-Matrix for "rotation" made of
  /// rows vectors
  /// Simulates Rotation!
  /// (Transformation includes trunslation)
  /// </summary>
  public class Matrix {
    public double[,] b = new double[3, 3];

    ///<summary>
    ///Create an empty Matrix
    ///</summary>
    public Matrix() {
      Fill(0, 0, 0,
             0, 0, 0,
             0, 0, 0);
    }

    /// <summary>
    /// Create a rotation matrix around the axis given in ax,
    /// ay and az ((ax, ay, az) has to be a unit vectror = normalized vector)
    /// angle has to be between 0 and 2 * Pi
    /// Matrix for counter clockwise turning by angle around axis.
    /// </summary>
    public Matrix(double ax, double ay, double az, double angle) {
      // The sine and cosine are rounded to 4 places so quarter turns give exact 0 and 1.
      // Example: angle = Pi/2 gives sin = 1, cos = 0, oneMinusCos = 1.
      double sin = System.Math.Round(System.Math.Sin(angle), 4),
             cos = System.Math.Round(System.Math.Cos(angle), 4),
             oneMinusCos = 1 - cos;

      Fill(cos + ax * ax * oneMinusCos,
           ax * ay * oneMinusCos - az * sin,
           ax * az * oneMinusCos + ay * sin,

           ay * ax * oneMinusCos + az * sin,
           cos + ay * ay * oneMinusCos,
           ay * az * oneMinusCos - ax * sin,

           az * ax * oneMinusCos - ay * sin,
           az * ay * oneMinusCos + ax * sin,
           cos + az * az * oneMinusCos);
    }

    public Matrix(double a11, double a21, double a31,
                  double a12, double a22, double a32,
                  double a13, double a23, double a33) {
      Fill(a11, a21, a31,
           a12, a22, a32,
           a13, a23, a33);
    }

    /// <summary>
    /// Fill Matrix with
    /// 1 2 3
    /// 4 5 6
    /// 7 8 9
    /// </summary>
    void Fill(double a11, double a21, double a31,
              double a12, double a22, double a32,
              double a13, double a23, double a33) {
      // Storage is b[column, row]: the first three arguments become column 0 as seen by
      // Mul(Vector), the next three column 1, the last three column 2.
      b[0, 0] = a11;
      b[1, 0] = a12;
      b[2, 0] = a13;

      b[0, 1] = a21;
      b[1, 1] = a22;
      b[2, 1] = a23;

      b[0, 2] = a31;
      b[1, 2] = a32;
      b[2, 2] = a33;
    }

    public Matrix Mul(Matrix n) {
      Matrix m = new Matrix();

      // With b[column, row] the result is this * n, so a vector multiplied by the result is
      // transformed by n first and then by this.
      for (int x = 0; x < 3; x++)
        for (int y = 0; y < 3; y++)
          for (int z = 0; z < 3; z++)
            m.b[x, y] += b[z, y] * n.b[x, z];

      return m;
    }

    /// <summary>
    /// Multiple this matrix with the vector
    /// This matrix ist treated as being made of
    /// column vectors
    /// </summary>
    public Vector Mul(Vector w) {
      Vector v = new Vector(b[0, 0] * w.x + b[1, 0] * w.y + b[2, 0] * w.z,
                            b[0, 1] * w.x + b[1, 1] * w.y + b[2, 1] * w.z,
                            b[0, 2] * w.x + b[1, 2] * w.y + b[2, 2] * w.z);
      return v;
    }

    public string ToString(int digits) {
      // Prints row by row. The Replace turns a comma decimal separator from the current culture
      // into a point.
      return (System.Math.Round(b[0, 0], digits) + " " + System.Math.Round(b[1, 0], digits) + " " + System.Math.Round(b[2, 0], digits) + " " +
             System.Math.Round(b[0, 1], digits) + " " + System.Math.Round(b[1, 1], digits) + " " + System.Math.Round(b[2, 1], digits) + " " +
             System.Math.Round(b[0, 2], digits) + " " + System.Math.Round(b[1, 2], digits) + " " + System.Math.Round(b[2, 2], digits))
                                                                               .Replace(',', '.');
    }

    /// <summary>
    /// Exact comparison of doubles, so results of separate rounding or arithmetic may differ in the
    /// last bit.
    /// </summary>
    public bool IsEqual(Matrix matrix) {
      for (int i = 0; i < 3; i++)
        for (int j = 0; j < 3; j++)
          if (b[i, j] != matrix.b[i, j])
            return false;

      return true;
    }

    /// <summary>
    /// Moves the row with the largest magnitude in column i (rows i..2) up to row i. The swap runs
    /// over every column of a, so a right-hand side in column 3 moves with its row. Returns -(i+1)
    /// when every candidate is zero; otherwise returns the row index that now holds the old row i.
    /// </summary>
    private static int Lgl_Pivot(double[,] a, int i) {
      int /* index */ j;
      int n = 3 /*spaltenanzahl*/, n1 = a.GetLength(1);
      int maxindex /* pivotindex */ = i;
      double max = System.Math.Abs(a[i, i]) /*pivotwert*/;

      for (j = i + 1; j < n; j++)
        if (max < System.Math.Abs(a[j, i])) {
          maxindex = j;
          max = System.Math.Abs(a[j, i]) /*pivotwert abspeichern*/;
        }
      if (max == 0 /*pivotwert*/)

        return -(i + 1) /*diefalschespalteretur.wert*/ ;

      if (maxindex != i /*pivot != diagonale*/) {
        for (j = 0; j < n1; j++) {
          max = a[maxindex, j] /*hilfswert in max*/;
          a[maxindex, j] = a[i, j];
          a[i, j] = max; /*zeilentausch*/
        }

        i = maxindex;
        /*austausch der diagonale mit pivotindex*/
      }
      return i; /* diagonale*/
    }

    // 1 Schritt Gauss-Zeile-Zeile auf kompremierter Matrik.
    public static void Lgl_V_Elim(double[,] a) {
      int n = 3, n1 = n + 1, i, j;
      double p;
      for (i = 1 /*so und nicht 0*/; i < n; i++) {
        for (p = a[i, n1 - 1], j = 0; j < i; j++)
          p -= a[i, j] * a[j, n1 - 1];
        a[i, n1 - 1] = p;
      }
    }

    /// <summary>
    /// Back substitution from the last row up, with the right-hand side in column 3 of a, writing
    /// x[2], then x[1], then x[0]; x needs at least 3 entries. Returns -(i+1) as soon as a diagonal
    /// entry is exactly zero, leaving the lower x entries unwritten.
    /// </summary>
    public static int Lgl_R_Elim(double[,] a, double[] x) {
      int n = 3 /*seitengrösse*/, n1 = n + 1;
      double p;
      for (int i = n - 1; i >= 0; i--) {
        p = a[i, n1 - 1];
        for (int j = n - 1; j > i; j--)
          p -= a[i, j] * x[j];
        if (a[i, i] == 0)

          return -(i + 1);

        x[i] = p / a[i, i];
      }
      return 0;
    }

    // Matrix in Dreiecksform bringen
    public static int LR(double[,] a) {
      // Works in place on a 3x3 array and only pivots when a diagonal entry is exactly zero.
      // Returns 0 on success, or the negative code from Lgl_Pivot (column k has no nonzero entry)
      // and stops with a partly changed.
      int er, n = 3, n1 = 3, i, j, k;
      double p;
      for (k = 0; k < n; k++) {
        if (a[k, k] == 0) {
          er = Lgl_Pivot(a, k);
          if (er <= 0)

            return er /* Abbrechen bei 0 oder-1 */ ;
        }
        for (j = k + 1; j < n1; j++) {
          if (a[k, j] == 0)
            /*Elemente 0? Gleich gehen*/;
          else {
            p = a[k, j] / a[k, k];
            a[k, j] = p;
            for (i = k + 1; i < n; i++)
              a[i, j] -= p * a[i, k];
          }
        }
      }

      return 0;
    }

    public double Trace() {
      return b[0, 0] + b[1, 1] + b[2, 2];
    }

    public Matrix Inverse() {
      return new Matrix(b[0, 0], b[1, 0], b[2, 0],
                        b[0, 1], b[1, 1], b[2, 1],
                        b[0, 2], b[1, 2], b[2, 2]);
    }

    /// <summary>
    /// Get the moving angle of X in degrees
    /// </summary>
    public double GetAngleX() {
      // When b[0,0] and b[0,1] are both exactly 0, the Y angle is +-90 degrees and X and Z cannot
      // be told apart, so Z is fixed at 0 and X takes the whole turn.
      if (b[0, 0].Equals(0) && b[0, 1].Equals(0))
        return System.Math.Atan2(b[1, 0], b[1, 1]) / System.Math.PI * 180;
      else
        return -System.Math.Atan2(b[1, 2], b[2, 2]) / System.Math.PI * 180;
    }

    /// <summary>
    /// Get the moving angle of Y in degrees
    /// </summary>
    public double GetAngleY() {
      if (b[0, 0].Equals(0) && b[0, 1].Equals(0)) {
        if (b[0, 2] < 0) return 90; else return -90;
      } else return System.Math.Atan2(-b[0, 2], System.Math.Sqrt(b[0, 0] * b[0, 0] + b[0, 1] * b[0, 1])) / System.Math.PI *
                    180;
    }

    /// <summary>
    /// Get the moving angle of Z in degrees
    /// </summary>
    public double GetAngleZ() {
      if (b[0, 0].Equals(0) && b[0, 1].Equals(0)) {
        return 0;
      } else
        return -System.Math.Atan2(b[0, 1], b[0, 0]) / System.Math.PI * 180;
    }

  }

  public class Vector {
    public double x, y, z;

    public Vector(double x, double y, double z) {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    /// <summary>
    /// Translate vector. (Add another vector)
    /// </summary>
    public void Add(Vector v) {
      x += v.x;
      y += v.y;
      z += v.z;
    }

    /// <summary>
    /// Subtract vector.
    /// </summary>
    public static Vector operator -(Vector a, Vector b) {
      Vector r = new Vector(a.x - b.x, a.y - b.y, a.z - b.z);
      return r;
    }

    /// <summary>
    /// Add vector.
    /// </summary>
    public static Vector operator +(Vector a, Vector b) {
      Vector r = new Vector(a.x + b.x, a.y + b.y, a.z + b.z);
      return r;
    }

    /// <summary>
    /// Divide vector.
    /// </summary>
    public static Vector operator /(Vector a, double x) {
      Vector r = new Vector(a.x / x, a.y / x, a.z / x);
      return r;
    }

    /// <summary>
    /// Multiply vector.
    /// </summary>
    public static Vector operator *(Vector a, double x) {
      Vector r = new Vector(a.x * x, a.y * x, a.z * x);
      return r;
    }

    public static Vector KreuzProdukt(Vector a, Vector b) {
      Vector r = new Vector(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
      return r;
    }

    public static double SkalarProdukt(Vector a, Vector b) {
      return (a.x * b.x + a.y * b.y + a.z * b.z);
    }

    /// <summary>
    /// Get the Angle between the two vectors a and b
    /// ||a*b|| = ||a|| * ||b|| * cos(phi) (Projection of one onto the other)
    /// </summary>
    public static double Angle(Vector a, Vector b) {
      // The dot product equals cos(phi) only when a and b are unit vectors. Values pushed just
      // past +-1 by rounding are clamped so Acos never sees them.
      double x = SkalarProdukt(a, b);
      if (x > 1)
        return 0;
      else if (x < -1)
        return System.Math.PI;
      else return System.Math.Acos(x);
    }

    /// <summary>
    /// Get the Angle between the two vectors a and b
    /// </summary>
    public static double Angle(Vector a, Vector b, Vector v) {
      // The sign is found by rotating a by the angle around v and checking whether it lands on b
      // to 2 decimals; if it does not, the angle is reported as negative. The check also writes
      // both vectors to the console.
      double x = SkalarProdukt(a, b);
      if (x > 1)
        x = 0;
      else if (x < -1)
        x = System.Math.PI;
      else x = System.Math.Acos(x);

      Matrix m = new Matrix(v.x, v.y, v.z, x);
      Vector r = m.Mul(a);

      if (b.IsEqual(r, 2))
        return x;

      return -x;
    }

    /// <summary>
    /// Get vector as string rounded up to given digits
    /// </summary>
    public String ToString(int digits) {
      return (System.Math.Round(x, digits) + " " + System.Math.Round(y, digits) + " " +
              System.Math.Round(z, digits)).Replace(',', '.');
    }

    /// <summary>
    /// true if both vectors are identically
    /// </summary>
    public bool IsEqual(Vector vector) {
      // Exact comparison; use the rounding overload for computed values.
      return ((x == vector.x) && (y == vector.y) && (z == vector.z));
    }

    /// <summary>
    /// Rounds the vectors and compares the result
    /// </summary>
    public bool IsEqual(Vector v, int i) {
      System.Console.WriteLine(this.ToString(i) + "=?=" + v.ToString(i));
      return (((System.Math.Round(x, i) == System.Math.Round(v.x, i)) &&
               (System.Math.Round(y, i) == System.Math.Round(v.y, i)) &&
               (System.Math.Round(z, i) == System.Math.Round(v.z, i))));
    }

    /// <summary>
    /// Compares sign of vector rounded up
    /// </summary>
    public bool IsSignEqual(Vector v, int i) {
      // Rounding happens before Sign, so tiny values count as 0. Example with i = 2: 0.004 rounds
      // to 0 and has sign 0, while 0.006 has sign 1.
      bool b, a = (System.Math.Sign(System.Math.Round(x, i)) == System.Math.Sign(System.Math.Round(v.x, i)));

      b = (System.Math.Sign(System.Math.Round(y, i)) == System.Math.Sign(System.Math.Round(v.y, i)));

      bool c = (System.Math.Sign(System.Math.Round(z, i)) == System.Math.Sign(System.Math.Round(v.z, i)));

      return a && b && c;
    }
  }

  /// <summary>
  /// Holds vector and matrix to make a transformation (rotation + translation)
  /// </summary>
  public class Transformation {
    public Vector vector;
    public Matrix matrix;

    public Transformation(double tx, double ty, double tz,
                          double ax, double ay, double az, double angle) {
      vector = new Vector(tx, ty, tz);
      matrix = new Matrix(ax, ay, az, angle);
    }

    public Transformation(Vector vector, Matrix matrix) {
      this.vector = vector;
      this.matrix = matrix;
    }

    /// <summary>
    /// Create a transformation by an LDrawReaderXML constant string.
    /// Negate most values which are obviously out of order
    /// </summary>
    /// <param name="value"></param>
    public Transformation(String value) {
      // Needs at least 12 comma-separated fields: nine rotation entries, then three offset
      // entries. The signs flipped are exactly the entries with one index in row or column 0,
      // which equals S*M*S with S = diag(1,-1,-1), i.e. the y and z axes are reversed. The offset
      // gets the same y/z flip and a scale of 25, e.g. "1,0,0,0,1,0,0,0,1,1,2,3" gives offset (25,
      // -50, -75).
      String[] s = value.Split(',');
      // Matrix is rotation!
      matrix = new Matrix(LDrawXML.ToDouble(s[0]), -LDrawXML.ToDouble(s[1]), -LDrawXML.ToDouble(s[2]),
                          -LDrawXML.ToDouble(s[3]), LDrawXML.ToDouble(s[4]), LDrawXML.ToDouble(s[5]),
                          -LDrawXML.ToDouble(s[6]), LDrawXML.ToDouble(s[7]), LDrawXML.ToDouble(s[8]));
      vector = new Vector(LDrawXML.ToDouble(s[9]) * 25, -LDrawXML.ToDouble(s[10]) * 25, -LDrawXML.ToDouble(s[11]) * 25);
    }

    public bool IsEqual(Transformation transformation) {
      if ((!vector.IsEqual(transformation.vector)) || (!matrix.IsEqual(transformation.matrix)))
        return false;
      else
        return true;
    }

    public String ToString(int digits) {
      return vector.ToString(digits) + " " + matrix.ToString(digits);
    }
  }

  public class LDrawXML {

    /// <summary>
    /// A null value throws when ToString is called. An empty text counts as 0.
    /// </summary>
    public static double ToDouble(Object value) {
      string text = value.ToString();

      if (text == "")
        text = "0";
      else if (text.StartsWith(".")) // Some Values in LDraw are noted like '.5' witchout leading zero
        text = "0" + text;
      else if (text.StartsWith("-."))
        text = "-0" + text.Substring(1);
      else if (text.StartsWith("+."))
        text = "0" + text.Substring(1);

      double d;
      // The invariant culture means only a point is the decimal separator. NumberStyles.Any also
      // accepts thousands separators, currency symbols and exponents. Any other unparsable text
      // throws an ApplicationException.
      if (Double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out d))
        return d;
      else throw new ApplicationException("Can not parse " + text + " to number!");
    }

    public Dictionary<String, String> materials = new Dictionary<String, String>();
    public Dictionary<String, String> bricks = new Dictionary<String, String>();
    public Dictionary<String, String> decorations = new Dictionary<String, String>();
    public Dictionary<String, Transformation> transformations = new Dictionary<String, Transformation>();
  }
}
