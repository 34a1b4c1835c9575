using System;
using System.Collections;
using System.Drawing;

namespace Cognex.GalnoRia.DataMan.DataObjects
{
	/// <summary>
	/// The reader's status kept with the setups: its statistics and buffered image slots.
	/// </summary>
	public class StatusContainer
	{
		private Statistics mStatistics = new Statistics();

		/// <summary>
		/// Read counts and the image slots the reader holds.
		/// </summary>
		public Statistics Statistics
		{
			get { return mStatistics; }
		}
	}

	/// <summary>
	/// The image slots the reader holds (slot number -> ImageSlotStatistics) and its read counts.
	/// </summary>
	public class Statistics : Hashtable
	{
		private ReadStats mReadStats;

		/// <summary>
		/// The entry of an image slot, or null if the slot is empty.
		/// </summary>
		public ImageSlotStatistics this[int slot]
		{
			get { return (ImageSlotStatistics)base[slot]; }
			set { base[slot] = value; }
		}

		/// <summary>
		/// The reader's read counts (null until known).
		/// </summary>
		public ReadStats ReadStats
		{
			get { return mReadStats; }
			set { mReadStats = value; }
		}
	}

	/// <summary>
	/// One buffered image slot of the reader.
	/// </summary>
	public class ImageSlotStatistics
	{
		private Image mThumbnailImage;

		/// <summary>
		/// Creates the entry with its thumbnail (null if none).
		/// </summary>
		public ImageSlotStatistics(Image thumbnailImage)
		{
			mThumbnailImage = thumbnailImage;
		}

		/// <summary>
		/// A small picture of the buffered image, or null.
		/// </summary>
		public Image ThumbnailImage
		{
			get { return mThumbnailImage; }
		}
	}

	/// <summary>
	/// Read counts reported by the reader.
	/// </summary>
	public class ReadStats
	{
		private long mGoodReads;
		private long mBadReads;
		private long mTriggersMissed;

		/// <summary>
		/// Creates the counts.
		/// </summary>
		public ReadStats(long goodReads, long badReads, long triggersMissed)
		{
			mGoodReads = goodReads;
			mBadReads = badReads;
			mTriggersMissed = triggersMissed;
		}

		/// <summary>
		/// Triggers that gave a code.
		/// </summary>
		public long GoodReads
		{
			get { return mGoodReads; }
		}

		/// <summary>
		/// Triggers that gave no code.
		/// </summary>
		public long BadReads
		{
			get { return mBadReads; }
		}

		/// <summary>
		/// Triggers the reader could not serve.
		/// </summary>
		public long TriggersMissed
		{
			get { return mTriggersMissed; }
		}
	}
}
