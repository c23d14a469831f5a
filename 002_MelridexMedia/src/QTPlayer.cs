using System;

namespace Melridex.Media
{
	#region Usings
	using System.Windows.Forms;
	using AxQTOControlLib;
	using QTOControlLib;
	using QTOLibrary;
	#endregion

	/// <summary>
	/// Uses the QuickTime X API to play media files.
	/// </summary>
	public sealed class QTPlayer : IMediaPlayer, IDisposable
	{
		#region Private Fields

		/// <summary>
		/// Handles the audio and video.
		/// </summary>
		private AxQTOControlLib.AxQTControl qtPlayer = new AxQTControl();	//QuickTime ActiveX Player

		#endregion

		#region Events

		/// <summary>
		/// Occurs when there is an error during a media event.
		/// </summary>
		/// <ifdirty><value>0.5.0.0</value></ifdirty>
		public event ErrorHandler ErrorOccurred;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the Anchor Property.
		/// </summary>
		/// <ifdirty><value>0.2.3.5</value></ifdirty>
		public AnchorStyles Anchor
		{
			get { return qtPlayer.Anchor; }
			set
			{
				qtPlayer.BeginInit();
				qtPlayer.Anchor = value;
				qtPlayer.EndInit();
			}
		}

		/// <ifdirty><value>0.2.3.4</value></ifdirty>
		public System.Drawing.Point Location
		{
			get { return qtPlayer.Location; }
			set
			{
				qtPlayer.BeginInit();
				qtPlayer.Location = value;
				qtPlayer.EndInit();
			}
		}

		/// <ifdirty><value>0.2.3.4</value></ifdirty>
		public System.Drawing.Size Size
		{
			get { return qtPlayer.Size; }
			set
			{
				qtPlayer.BeginInit();
				qtPlayer.Size = value;
				qtPlayer.EndInit();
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
		/// Uses the QuickTime X API to play media files.
		/// </summary>
		/// <ifdirty><value>0.4.0.3</value></ifdirty>
		public QTPlayer()
		{
			// The control's properties are set and the Error handler attached between BeginInit
			// and EndInit so the ActiveX control applies them as one initialization batch.
			this.qtPlayer.BeginInit();
			this.qtPlayer.Enabled = true;
			this.qtPlayer.Name = "qtPlayer";
			this.qtPlayer.Error += new AxQTOControlLib._IQTControlEvents_ErrorEventHandler(qtPlayer_Error);
			this.qtPlayer.EndInit();
		}

		/// <summary>
		/// Raises the ErrorOccurred event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event data.</param>
		/// <ifdirty><value>0.3.8.3</value></ifdirty>
		private void qtPlayer_Error(object sender, _IQTControlEvents_ErrorEvent e)
		{
			//Check to see if error event has any handlers.
			if (this.ErrorOccurred != null)
			{
				// The QuickTime error event gives only a numeric code and an origin, so the code
				// becomes Description and the origin becomes SourceUri, and Code stays null.
				MediaErrorEventArgs errArgs = new MediaErrorEventArgs
					(e.errorCode.ToString(), e.origin.ToString());
				// Handlers run synchronously on the thread that raised the control's Error event.
				this.ErrorOccurred(errArgs);
			}
		}

		/// <summary>
		/// Adds the player to the specified control.
		/// </summary>
		/// <param name="parentControl">The control in which the player will be added.</param>
		/// <ifdirty><value>0.3.8.3</value></ifdirty>
		public void AddToControl(Control parentControl)
		{
			// Layout is suspended while the control is added and initialized so the parent lays
			// out once, when PerformLayout runs at the end.
			parentControl.SuspendLayout();
			this.qtPlayer.BeginInit();
			parentControl.Controls.Add(this.qtPlayer);
			// MakeDirty and QuickTimeInitialize run inside the init batch after the control is
			// parented, since QuickTime needs a hosted control before it can start.
			this.qtPlayer.MakeDirty();
			this.qtPlayer.QuickTimeInitialize();
			this.qtPlayer.EndInit();
			// Sizing is set after EndInit, once QuickTime is initialized, so a movie is scaled to
			// fit the control without distorting its aspect ratio.
			this.qtPlayer.Sizing = QTSizingModeEnum.qtMovieFitsControlMaintainAspectRatio;
			parentControl.ResumeLayout(false);
			parentControl.PerformLayout();
		}

		/// <summary>
		/// Plays the file with the given <see cref="uri"/>.
		/// </summary>
		public void Play()
		{
			// Setting URL loads the movie; Movie stays null if nothing could be loaded, such as an
			// empty uri, so play is skipped rather than dereferencing null.
			this.qtPlayer.URL = uri;
			if (this.qtPlayer.Movie != null)
			{
				// Playing at PreferredRate honors the movie's own rate instead of forcing normal
				// speed.
				this.qtPlayer.Movie.Play(this.qtPlayer.Movie.PreferredRate);
			}
		}

		/// <summary>
		/// Plays the file from the specified uri.
		/// </summary>
		/// <param name="uri">The URI of the media file</param>
		/// <ifdirty><value>0.2.3.7</value></ifdirty>
		public void Play(string uri)
		{
			// Stores the uri first so a later parameterless Play replays the same file.
			this.uri = uri;
			this.qtPlayer.URL = uri;
			if (this.qtPlayer.Movie != null)
			{
				this.qtPlayer.Movie.Play(this.qtPlayer.Movie.PreferredRate);
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Disposes of all used resources.
		/// </summary>
		/// <ifdirty><value>0.2.3.4</value></ifdirty>
		public void Dispose()
		{
			// After Dispose the field is null, so any later member call on this instance throws
			// NullReferenceException.
			qtPlayer.Dispose();
			qtPlayer = null;
		}

		#endregion
	}

	/// <summary>
	/// Provides data for media errors.
	/// </summary>
	public class MediaErrorEventArgs : EventArgs
	{
		/// <summary>
		/// The description of the error.
		/// </summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}
		private string description = String.Empty;

		/// <summary>
		/// The source URI of the file that was being played.
		/// </summary>
		public string SourceUri
		{
			get { return sourceUri; }
			set { sourceUri = value; }
		}
		private string sourceUri = String.Empty;

		/// <summary>
		/// The platform-specific error code.
		/// </summary>
		public int? Code
		{
			get { return code; }
			set { code = value; }
		}
		private int? code = null;

		/// <summary>
		/// Provides data for media errors.
		/// </summary>
		public MediaErrorEventArgs() { }

		/// <summary>
		/// Provides data for media errors.
		/// </summary>
		public MediaErrorEventArgs(string description) 
		{
			// Code stays null for every constructor except the three-argument one.
			this.description = description; 
		}

		/// <summary>
		/// Provides data for media errors.
		/// </summary>
		public MediaErrorEventArgs(string description, string sourceUri)
		{ 
			this.description = description; 
			this.sourceUri = sourceUri; 
		}

		/// <summary>
		/// Provides data for media errors.
		/// </summary>
		public MediaErrorEventArgs(string description, string sourceUri, int code)
		{ 
			this.description = description;
			this.sourceUri = sourceUri;
			this.code = code;
		}
	}
}
