/*
 * Holds the settings of one label field as read from a label format: prompt lines, search field
 * names, field name, source, type, maximum length, prompt order, disabled flag and comment.
 * LabelInfo2 creates one per field block and fills it through the setters; this class does no
 * parsing or checking of its own.
 */
using System;

namespace LabelInformation
{
    public class FieldInfo
    {
        private string m_promptLine1;
        private string m_promptLine2;
        private string m_promptLine3;
        private string m_searchFieldName1;
        private string m_searchFieldName2;
        private string m_searchFieldName3;
        private string m_fieldName;
        private string m_source;
        private string m_type;
        /// <summary>
        /// When LabelInfo2 parses a block, this comes from a little-endian byte pair only for
        /// Source "M" or "W" and is 0 otherwise; a pair worth 32768 or more wraps negative in the
        /// short.
        /// </summary>
        private short m_maxFieldLength;
        /// <summary>
        /// LabelInfo2 stores half of the raw byte, rounded down, so a raw 7 becomes 3.
        /// </summary>
        private short m_promptOrder;
        private bool m_disabled;
        private string m_comment;

        public string PromptLine1
        {
            get { return m_promptLine1; }
            set { m_promptLine1 = value; }
        }

        public string PromptLine2
        {
            get { return m_promptLine2; }
            set { m_promptLine2 = value; }
        }

        public string PromptLine3
        {
            get { return m_promptLine3; }
            set { m_promptLine3 = value; }
        }

        public string SearchFieldName1
        {
            get { return m_searchFieldName1; }
            set { m_searchFieldName1 = value; }
        }

        public string SearchFieldName2
        {
            get { return m_searchFieldName2; }
            set { m_searchFieldName2 = value; }
        }

        public string SearchFieldName3
        {
            get { return m_searchFieldName3; }
            set { m_searchFieldName3 = value; }
        }

        public string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value; }
        }

        public string Source
        {
            get { return m_source; }
            set { m_source = value; }
        }

        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public short MaxFieldLength
        {
            get { return m_maxFieldLength; }
            set { m_maxFieldLength = value; }
        }

        public short PromptOrder
        {
            get { return m_promptOrder; }
            set { m_promptOrder = value; }
        }

        public bool Disabled
        {
            get { return m_disabled; }
            set { m_disabled = value; }
        }

        public string Comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }

        /// <summary>
        /// Every string starts empty rather than null, so a field whose block lacks a prompt,
        /// search or comment sub-record still reads back as "" instead of null.
        /// </summary>
        public FieldInfo()
        {
            m_promptLine1 = "";
            m_promptLine2 = "";
            m_promptLine3 = "";
            m_searchFieldName1 = "";
            m_searchFieldName2 = "";
            m_searchFieldName3 = "";
            m_fieldName = "";
            m_source = "";
            m_type = "";
            m_maxFieldLength = 0;
            m_promptOrder = 0;
            m_disabled = false;
            m_comment = "";
        }
    }
}
