using System;

namespace Melridex.Media
{
	/// <summary>
	/// Represents a method that handles a media error.
	/// </summary>
	public delegate void ErrorHandler(MediaErrorEventArgs eventArgs);

	/// <summary>
	/// Represents an embedded media playback device.
	/// </summary>
	public interface IMediaPlayer
	{
		/// <summary>
		/// Adds the player to the specified control.
		/// </summary>
		/// <param name="parentControl">The control in which the player will be added.</param>
		void AddToControl(System.Windows.Forms.Control parentControl);

		/// <summary>
		/// Gets or sets the Anchor Property.
		/// </summary>
		/// <ifdirty><value>0.2.3.4</value></ifdirty>
		System.Windows.Forms.AnchorStyles Anchor { get; set; }

		/// <summary>
		/// Occurs when there is an error during a media event.
		/// </summary>
		/// <ifdirty><value>0.4.0.0</value></ifdirty>
		event ErrorHandler ErrorOccurred;

		/// <summary>
		/// Gets or sets the coordinates of the upper-left corner of the control relative to the upper-left corner of its container.
		/// </summary>
		/// <ifdirty><value>0.2.3.4</value></ifdirty>
		System.Drawing.Point Location { get; set; }

		/// <summary>
		/// Begins playback of the file at the specified URI.
		/// </summary>
		/// <param name="uri">The URI of the media file</param>
		void Play(string uri);

		/// <summary>
		/// Plays the file with the given <see cref="Uri"/>.
		/// </summary>
		void Play();

		/// <summary>
		/// Gets or sets the size of the control.
		/// </summary>
		/// <ifdirty><value>0.2.3.4</value></ifdirty>
		System.Drawing.Size Size { get; set; }

		/// <summary>
		/// The URI of the media file.
		/// </summary>
		string Uri { get; set; }
	}
}
