using System;
using System.Collections;
using System.Drawing;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// An image from the reader with its optional SVG overlay graphics.
	/// </summary>
	public class Snapshot
	{
		private Image mSnapshotImage;
		private SvgData mSvgData;

		/// <summary>
		/// Creates a snapshot without overlay graphics.
		/// </summary>
		public Snapshot(Image snapshotImage) : this(snapshotImage, null)
		{
		}

		/// <summary>
		/// Creates a snapshot (either part may be null).
		/// </summary>
		public Snapshot(Image snapshotImage, SvgData svgData)
		{
			mSnapshotImage = snapshotImage;
			mSvgData = svgData;
		}

		/// <summary>The image, or null.</summary>
		public Image SnapshotImage { get { return mSnapshotImage; } }

		/// <summary>The overlay graphics, or null.</summary>
		public SvgData SvgData { get { return mSvgData; } }
	}

	/// <summary>
	/// Overlay graphics on a canvas of SvgWidth x SvgHeight (scaled onto the image).
	/// </summary>
	public class SvgData
	{
		private ArrayList mGroups = new ArrayList();
		private float mSvgWidth;
		private float mSvgHeight;

		/// <summary>Creates empty graphics on a canvas of this size.</summary>
		public SvgData(float svgWidth, float svgHeight)
		{
			mSvgWidth = svgWidth;
			mSvgHeight = svgHeight;
		}

		/// <summary>The groups (SvgGroup).</summary>
		public ArrayList Groups { get { return mGroups; } }
		/// <summary>Canvas width.</summary>
		public float SvgWidth { get { return mSvgWidth; } }
		/// <summary>Canvas height.</summary>
		public float SvgHeight { get { return mSvgHeight; } }
	}

	/// <summary>
	/// Lines and texts drawn in one colour, and nested groups.
	/// </summary>
	public class SvgGroup
	{
		private int mStroke;
		private ArrayList mLines = new ArrayList();
		private ArrayList mTexts = new ArrayList();
		private ArrayList mSubGroups = new ArrayList();

		/// <summary>Creates an empty group of the colour stroke (0xRRGGBB).</summary>
		public SvgGroup(int stroke)
		{
			mStroke = stroke;
		}

		/// <summary>Colour as 0xRRGGBB.</summary>
		public int Stroke { get { return mStroke; } }
		/// <summary>The lines (SvgLine).</summary>
		public ArrayList Lines { get { return mLines; } }
		/// <summary>The texts (SvgText).</summary>
		public ArrayList Texts { get { return mTexts; } }
		/// <summary>Nested groups (SvgGroup).</summary>
		public ArrayList SubGroups { get { return mSubGroups; } }
	}

	/// <summary>
	/// A line from (X1, Y1) to (X2, Y2) in canvas coordinates.
	/// </summary>
	public class SvgLine
	{
		private float mX1, mY1, mX2, mY2;

		/// <summary>Creates the line.</summary>
		public SvgLine(float x1, float y1, float x2, float y2)
		{
			mX1 = x1;
			mY1 = y1;
			mX2 = x2;
			mY2 = y2;
		}

		/// <summary>Start x.</summary>
		public float X1 { get { return mX1; } }
		/// <summary>Start y.</summary>
		public float Y1 { get { return mY1; } }
		/// <summary>End x.</summary>
		public float X2 { get { return mX2; } }
		/// <summary>End y.</summary>
		public float Y2 { get { return mY2; } }
	}

	/// <summary>
	/// A text at (X, Y) in canvas coordinates.
	/// </summary>
	public class SvgText
	{
		private string mText;
		private float mX, mY, mSize;
		private string mFamily;

		/// <summary>Creates the text.</summary>
		public SvgText(string text, float x, float y, float size, string family)
		{
			mText = text;
			mX = x;
			mY = y;
			mSize = size;
			mFamily = family;
		}

		/// <summary>The text.</summary>
		public string Text { get { return mText; } }
		/// <summary>Left x.</summary>
		public float X { get { return mX; } }
		/// <summary>Top y.</summary>
		public float Y { get { return mY; } }
		/// <summary>Font size in canvas units.</summary>
		public float Size { get { return mSize; } }
		/// <summary>Font family.</summary>
		public string Family { get { return mFamily; } }
	}
}
