/*
 * Checks that generated documentation comment text is well-formed XML when comment generation is
 * on, and reports the parser's message otherwise.
 */
using System.Xml;
using BcfEditor.Core.Types;
using MelbeBex.BusinessModel;

namespace BcfEditor.Core.Validators
{
    public class XmlCommentValidator : BcfValidatorBase
    {
        /// <summary>Returns/Sets the XML content in Xml format</summary>
        [BcfMandatory]
        public string XmlComment { get; set; }

        /// <summary>Returns/Sets whether comments are generated</summary>
        [BcfMandatory]
        public bool GenerateComments { get; set; }

        /// <inheritdoc />
        public override BcfValidatorMessage Validate()
        {
            if (!GenerateComments)
                return null;

            if (string.IsNullOrEmpty(XmlComment))
                return null; 

            var doc = new XmlDocument();
            try
            {
                // Wrapping the text in one para element lets plain text and several sibling
                // elements parse as a single document. Example: 'a <b>x</b> c' loads, while 'a
                // <b>x' throws.
                doc.LoadXml("<para>" + XmlComment + "</para>");
            }
            catch (XmlException ex)
            {
                return new ProjectValidatorMessage(true, false, false, "XML Comment Parser Error: {0}", ex.Message);
            }

            return null;
        }
    }
}
