/*
 * A public user profile carried as a data contract: identity, names, public e-mail, picture
 * details, privacy settings, sex, birthday and its visibility, website, about text and location.
 * FriendlyName derives a display name from the name fields and is not serialized, and ToString
 * builds on it. The copy constructor copies every field, and Friend uses it to build a friend from
 * a user. The backing fields are hidden from the debugger, so only the properties show there.
 */
using System;
using System.Runtime.Serialization;
using System.Diagnostics;

namespace Melridex.Common.User
{
	/// <summary>
	/// Public user profile
	/// </summary>
	[DataContract]
	[KnownType(typeof(Friend))]
    [KnownType(typeof(UserPrivateProfile))]
	public class User
	{
		#region Fields

		/// <summary>
		/// The id is 0 until set, so a User built with the parameterless constructor has no real
		/// id.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private int id = 0;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string nickName = String.Empty;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firstName = String.Empty;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string lastName = String.Empty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string emailPublic = String.Empty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string defaultPicture = String.Empty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string picturePath = String.Empty;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string pictureExtension = String.Empty;
        
        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until set; the same is true of
        /// sex.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PrivacyVisibility friendListVisibility;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Sex sex;

        /// <summary>
        /// Null means no birthday was given, and its visibility defaults to Hidden.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Nullable<DateTime> birthday = null;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BirthdayVisibility birthdayVisibility = BirthdayVisibility.Hidden;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String website = String.Empty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String aboutme = String.Empty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String country = String.Empty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private String city = String.Empty;

		#endregion Fields

        #region Properties

        [DataMember]
        public int ID
		{
			get { return id; }
			set { id = value; }
		}

		[DataMember]
        public String NickName
		{
			get { return nickName; }
			set { nickName = value; }
		}

		[DataMember]
        public String FirstName
		{
			get { return firstName; }
			set { firstName = value; }
		}

		[DataMember]
        public String LastName
		{
			get { return lastName; }
			set { lastName = value; }
		}

        /// <summary>
        /// Computed on each read and not a data member, so it is not sent with the contract.
        /// </summary>
        public String FriendlyName
        {
            get
            {
                String str = String.Empty;

                // Joins the first and last name with one space when both are set, otherwise uses
                // whichever one is set, otherwise falls back to the nickname. Null and empty count
                // alike. For example, first name "A" and last name "B" give "A B", and a null
                // first name with last name "B" gives "B".
                if (!String.IsNullOrEmpty(firstName) && !String.IsNullOrEmpty(lastName))
                {
                    str = firstName + ' ' + lastName;
                }
                else if (!String.IsNullOrEmpty(firstName))
                {
                    str = firstName;
                }
                else if (!String.IsNullOrEmpty(lastName))
                {
                    str = lastName;
                }
                else
                {
                    // With no first or last name the nickname is returned as stored, so the result
                    // can itself be empty or null.
                    str = nickName;
                }

                return str;
            }
        }

        [DataMember]
        public String EmailPublic
        {
            get { return emailPublic; }
            set { emailPublic = value; }
        }

        [DataMember]
        public String DefaultPicture
        {
            get { return defaultPicture; }
            set { defaultPicture = value; }
        }

        [DataMember]
        public String PicturePath
        {
            get { return picturePath; }
            set { picturePath = value; }
        }

        [DataMember]
        public String PictureExtension
        {
            get { return pictureExtension; }
            set { pictureExtension = value; }
        }

        [DataMember]
        public PrivacyVisibility FriendListVisibility
        {
            get { return friendListVisibility; }
            set { friendListVisibility = value; }
        }

        [DataMember]
        public Sex Sex
        {
            get { return sex; }
            set { sex = value; }
        }

        [DataMember]
        public Nullable<DateTime> Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }

        [DataMember]
        public BirthdayVisibility BirthdayVisibility
        {
            get { return birthdayVisibility; }
            set { birthdayVisibility = value; }
        }

        [DataMember]
        public String Website
        {
            get { return website; }
            set { website = value; }
        }

        [DataMember]
        public String AboutMe
        {
            get { return aboutme; }
            set { aboutme = value; }
        }

        [DataMember]
        public String Country
        {
            get { return country; }
            set { country = value; }
        }

        [DataMember]
        public String City
        {
            get { return city; }
            set { city = value; }
        }

		#endregion Properties

		#region Constructors

		public User()
		{
		}

		/// <summary>
		/// Sets only the id; every other field keeps its initializer default.
		/// </summary>
		public User(int id)
		{
			this.id = id;
		}

		/// <summary>
		/// Copies all sixteen fields. user must not be null. Any field added to this class has to
		/// be added here too, or copies, including those made by Friend(User), will lack it.
		/// </summary>
		public User(User user)
		{
			this.id = user.id;
			this.nickName = user.nickName;
			this.firstName = user.firstName;
			this.lastName = user.lastName;
			this.emailPublic = user.emailPublic;
            this.picturePath = user.picturePath;
            this.defaultPicture = user.defaultPicture;
            this.pictureExtension = user.pictureExtension;
            this.friendListVisibility = user.friendListVisibility;
            this.sex = user.sex;
            this.birthday = user.birthday;
            this.birthdayVisibility = user.birthdayVisibility;
            this.website = user.website;
            this.aboutme = user.aboutme;
            this.country = user.country;
            this.city = user.city;
		}

		#endregion Constructors

        /// <summary>
        /// Prints the id in brackets and then FriendlyName, for example "User: [42] A B".
        /// </summary>
        public override string ToString()
        {
            return "User: [" + id + "] " + FriendlyName;
        }
    }
}
