using System;

namespace Melridex.Media
{
	#region Usings
	using System.Windows.Forms;
	using WMPLib;
	using AxWMPLib;
	#endregion

	/// <summary>
	/// Uses the Windows Media Player to play media files.
	/// </summary>
	public sealed class WinPlayer : IMediaPlayer, IDisposable
	{
		#region Fields

		/// <summary>
		/// Internally handles the playback of media elements.
		/// </summary>
		/// <ifdirty><value>0.3.8.2</value></ifdirty>
		private AxWindowsMediaPlayer axWindowsMediaPlayer1 = new AxWindowsMediaPlayer();	//The audio and video player object

		#endregion

		#region Events

		/// <ifdirty><value>0.4.0.0</value></ifdirty>
		public event ErrorHandler ErrorOccurred;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the Anchor Property.
		/// </summary>
		/// <ifdirty><value>0.2.3.6</value></ifdirty>
		public AnchorStyles Anchor
		{
			get { return this.axWindowsMediaPlayer1.Anchor; }
			set
			{
				this.axWindowsMediaPlayer1.BeginInit();
				this.axWindowsMediaPlayer1.Anchor = value;
				this.axWindowsMediaPlayer1.EndInit();
			}
		}

		/// <ifdirty><value>0.2.3.4</value></ifdirty>
		public System.Drawing.Point Location
		{
			get { return this.axWindowsMediaPlayer1.Location; }
			set
			{
				this.axWindowsMediaPlayer1.BeginInit();
				this.axWindowsMediaPlayer1.Location = value;
				this.axWindowsMediaPlayer1.EndInit();
			}
		}

		/// <ifdirty><value>0.2.3.4</value></ifdirty>
		public System.Drawing.Size Size
		{
			get { return this.axWindowsMediaPlayer1.Size; }
			set
			{
				this.axWindowsMediaPlayer1.BeginInit();
				this.axWindowsMediaPlayer1.Size = value;
				this.axWindowsMediaPlayer1.EndInit();
			}
		}

		/// <summary>
		/// The URI of the media file.
		/// </summary>
		public string Uri
		{
			get { return uri; }
			set { uri = value; }
		}
		private string uri = String.Empty;

		#endregion

		/// <summary>
		/// Uses the Windows Media Player to play media files.
		/// </summary>
		/// <ifdirty><value>0.2.3.4</value></ifdirty>
		public WinPlayer()
		{
			// Configuration and the MediaError subscription happen inside one BeginInit/EndInit
			// batch on the ActiveX control.
			this.axWindowsMediaPlayer1.BeginInit();
			this.axWindowsMediaPlayer1.Enabled = true;
			this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
			this.axWindowsMediaPlayer1.MediaError += new _WMPOCXEvents_MediaErrorEventHandler(axWindowsMediaPlayer1_MediaError);
			this.axWindowsMediaPlayer1.EndInit();
		}

		/// <summary>
		/// Raises the ErrorOccurred event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event data.</param>
		/// <ifdirty><value>0.3.8.3</value></ifdirty>
		private void axWindowsMediaPlayer1_MediaError(object sender, _WMPOCXEvents_MediaErrorEvent e)
		{
			//Check to see if error event has any handlers.
			if (this.ErrorOccurred != null)
			{
				// The media object is cast to IWMPMedia2 to reach its Error item; if the cast
				// fails, the next line throws NullReferenceException inside the control's event.
				IWMPMedia2 mediaObject = e.pMediaObject as IWMPMedia2;
				IWMPErrorItem mediaError = mediaObject.Error;
				// Windows Media supplies a readable description and the failing source URL, unlike
				// QuickTime's numeric code; Code is left null.
				MediaErrorEventArgs errArgs = new MediaErrorEventArgs
					(mediaError.errorDescription, mediaObject.sourceURL);
				this.ErrorOccurred(errArgs);
			}
		}

		/// <summary>
		/// Adds the player to the specified control.
		/// </summary>
		/// <param name="parentControl">The control in which the player will be added.</param>
		/// <ifdirty><value>0.4.0.0</value></ifdirty>
		public void AddToControl(Control parentControl)
		{
			// The parent's layout is suspended so adding the control triggers a single layout pass
			// at PerformLayout.
			parentControl.SuspendLayout();
			this.axWindowsMediaPlayer1.BeginInit();
			parentControl.Controls.Add(this.axWindowsMediaPlayer1);
			this.axWindowsMediaPlayer1.EndInit();
			parentControl.ResumeLayout(false);
			parentControl.PerformLayout();
		}

		/// <summary>
		/// Plays the file with the given <see cref="uri"/>.
		/// </summary>
		public void Play()
		{
			// uiMode "full" shows the player's own transport controls; setting URL then starts
			// playback, assuming the player's default autostart behavior.
			this.axWindowsMediaPlayer1.uiMode = "full";
			this.axWindowsMediaPlayer1.URL = uri;
		}

		/// <summary>
		/// Plays the file from the specified uri.
		/// </summary>
		/// <param name="uri">The URI of the media file</param>
		public void Play(string uri) 
		{ 
			// Stores the uri first so the parameterless Play can replay it later.
			this.uri = uri;
			this.axWindowsMediaPlayer1.uiMode = "full";
			this.axWindowsMediaPlayer1.URL = uri;
		}


		#region IDisposable Members

		/// <summary>
		/// Disposes of all used resources.
		/// </summary>
		/// <ifdirty><value>0.2.3.2</value></ifdirty>
		public void Dispose()
		{
			// The field becomes null, so any member used after Dispose throws
			// NullReferenceException.
			axWindowsMediaPlayer1.Dispose();
			axWindowsMediaPlayer1 = null;
		}

		#endregion
	}
}
