/*
 * Response shape describing a stored document: its keys, path, filename, timestamps, status and
 * settings, the download link, signer keys, attachments and a self link. It also holds an event
 * list, where each event has a name, a timestamp and data naming the user and account involved
 * plus the settings at that moment.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TELVOVIO.BPOCartao.DML
{
    public class DocumentResponse
    {
        #region Serializable

        [DataMember]
        public string key { get; set; }
        [DataMember]
        public string account_key { get; set; }
        [DataMember]
        public string path { get; set; }
        [DataMember]
        public string filename { get; set; }
        [DataMember]
        public string uploaded_at { get; set; }
        [DataMember]
        public string updated_at { get; set; }
        [DataMember]
        public string finished_at { get; set; }
        [DataMember]
        public string deadline_at { get; set; }
        [DataMember]
        public string status { get; set; }
        [DataMember]
        public string auto_close { get; set; }
        [DataMember]
        public string locale { get; set; }
        /// <summary>
        /// Here sequence_enabled and block_after_refusal are bool, while DocumentRequest sends the
        /// same settings as strings.
        /// </summary>
        [DataMember]
        public bool sequence_enabled { get; set; }
        [DataMember]
        public string signable_group { get; set; }
        [DataMember]
        public bool block_after_refusal { get; set; }
        [DataMember]
        public bool preview { get; set; }
        /// <summary>
        /// The download type carries only original_file_url.
        /// </summary>
        [DataMember]
        public download downloads { get; set; }
        [DataMember]
        public string template { get; set; }
        /// <summary>
        /// signers and attachments are lists of plain strings, not nested objects.
        /// </summary>
        [DataMember]
        public List<string> signers { get; set; }
        [DataMember]
        public List<Event> events { get; set; }
        [DataMember]
        public List<string> attachments { get; set; }
        [DataMember]
        public links links { get; set; }

        #endregion
    }

    public class download
    {
        [DataMember]
        public string original_file_url { get; set; }
    }

    /// <summary>
    /// Each event's data repeats the document settings, with auto_close as a bool rather than the
    /// string used on DocumentResponse.
    /// </summary>
    public class Event
    {
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public data data { get; set; }

        [DataMember]
        public string occurred_at { get; set; }
    }

    public class data
    {
        [DataMember]
        public user user { get; set; }

        [DataMember]
        public account account { get; set; }

        [DataMember]
        public string deadline_at { get; set; }

        [DataMember]
        public bool auto_close { get; set; }

        [DataMember]
        public string locale { get; set; }

        [DataMember]
        public bool block_after_refusal { get; set; }
    }

    public class user
    {
        [DataMember]
        public string email { get; set; }

        [DataMember]
        public string name { get; set; }
    }

    public class account
    {
        public string key { get; set; }
    }

    public class links
    {
        [DataMember]
        public string self { get; set; }
    }
}
