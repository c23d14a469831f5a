/*
 * Wraps a result in an envelope: an optional BaseDocument payload, a list of errors and a session
 * guid that defaults to Guid.Empty. ContainsError is recomputed from the error list on every read,
 * so it always follows Errors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Melridex.Common
{
    [DataContract]
    public sealed class Response
    {
        BaseDocument document;
        List<Errors.Error> errors = new List<Errors.Error>();
        Guid sessionGuid = Guid.Empty;

        public Response()
        {
        }
        [DataMember]
        public bool ContainsError
        {
            get
            {
                if (errors.Count > 0)
                {
                    return true;
                }
                return false;
            }
            // The empty setter throws away any incoming value, so a serialized ContainsError has
            // no effect when read back.
            set
            {
            }
        }
        /// <summary>
        /// Appends to the current list with no duplicate check. If Errors has been set to null,
        /// both this method and ContainsError throw.
        /// </summary>
        public void AddError(Errors.Error error)
        {
            errors.Add(error);
        }
        [DataMember]
        public Guid SessionGuid
        {
            get { return sessionGuid; }
            set { sessionGuid = value; }
        }
        /// <summary>
        /// IsRequired makes deserialization fail when the Errors member is missing from the
        /// incoming data.
        /// </summary>
        [DataMember(IsRequired = true)]
        public List<Errors.Error> Errors
        {
            get { return errors; }
            set { errors = value; }
        }
        [DataMember]
        public BaseDocument Document
        {
            get { return document; }
            set { document = value; }
        }
    }
}
