/*
 * Holds user profile data as public serialized fields: names, public and private emails, password,
 * security question and answer, languages, picture data, invite code, birthday and its visibility,
 * location, language code and privacy settings. The string fields start empty rather than null.
 * ToString prints only the nickname, first and last names and public email, leaving out the
 * password, private email and every other field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common.Form
{
    [DataContract]
    public sealed class UserForm : BaseForm
    {
        [DataMember]
        public string NickName = String.Empty;
        [DataMember]
        public string FirstName = String.Empty;
        [DataMember]
        public string LastName = String.Empty;
        [DataMember]
        public string EmailPublic = String.Empty;
        [DataMember]
        public string EmailPrivate = String.Empty;
        [DataMember]
        public string Password = String.Empty;
        [DataMember]
        public string SecureAnswer = String.Empty;
        [DataMember]
        public byte SecureQuestion;
        [DataMember]
        public List<string> Languages = new List<string>();
        /// <summary>
        /// Defaults to Guid.Empty until a caller sets it.
        /// </summary>
        [DataMember]
        public Guid InstallationLocation = Guid.Empty;
        [DataMember]
        public string DefaultPicture = String.Empty;
        [DataMember]
        public String InviteCode = String.Empty;
        [DataMember]
        public String MyCategoriesTitle = String.Empty;
        /// <summary>
        /// Nullable, so an unset birthday stays null instead of a placeholder date.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> Birthday;
        /// <summary>
        /// The birthday visibility starts as Hidden unless the caller changes it.
        /// </summary>
        [DataMember]
        public BirthdayVisibility BirthdayVisibility = BirthdayVisibility.Hidden;
        [DataMember]
        public Melridex.Common.User.Sex Sex;
        [DataMember]
        public bool KeepMyFeedsPrivate;
        /// <summary>
        /// Picture starts null. UpdatePicture is a separate flag that is false by default and is
        /// not tied to whether Picture holds data.
        /// </summary>
        [DataMember]
        public bool UpdatePicture;
        [DataMember]
        public byte[] Picture;
        [DataMember]
        public string Website = String.Empty;
        [DataMember]
        public string AboutMe = String.Empty;
        [DataMember]
        public string Country = String.Empty;
        [DataMember]
        public string City = String.Empty;
        [DataMember]
        public string LanguageCode = String.Empty;
        [DataMember]
        public PrivacyVisibility FriendListVisibility;

        public UserForm()
        {
        }
        public override string ToString()
        {
            return "NickName: " + NickName + ", FirstName: " + FirstName +
                ", LastName: " + LastName + ", EmailPublic: " + EmailPublic;
        }
    }
}
