/*
 * Parses C# type-name text such as "Dictionary<string, int[]>?" into a ParsedType tree and records
 * errors as messages instead of throwing. The static Parse builds an instance whose constructor
 * runs the whole parse, so Errors and ParsedType are ready when it returns. Every nested parser
 * uses the outer TypeParser as its context: they all read and advance its one cursor, and any
 * recorded error stops every loop because Resume turns false. TypeNameParser does the main work.
 * It passes control to TypeArgumentParser at '<' and to ArrayDimensionParser at '[', and those
 * call new TypeNameParser instances for the inner parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BcfEditor.Core
{
    using Types;

    public class TypeParser
    {
        /// <summary>
        /// Messages are kept in the order found; every loop checks HasErrors through Resume, so the
        /// first entry stops all further reading.
        /// </summary>
        private readonly List<string> errorsField;

        private readonly ParsedType parsedTypeField;

        private readonly string textField;

        /// <summary>
        /// When false, an empty argument such as the one in 'Dictionary&lt;,&gt;' is reported as
        /// 'Missing Type Argument'; when true it yields a ParsedType with an empty name.
        /// </summary>
        private readonly bool allowEmptyTypeArgumentsField;

        /// <summary>
        /// The single cursor shared by every nested parser; only MoveNext advances it, and nothing
        /// moves it back.
        /// </summary>
        private int positionField;

        public static TypeParser Parse(string text, bool allowEmptyTypeArguments = true)
        {
            return new TypeParser(text, allowEmptyTypeArguments);
        }

        private TypeParser(string text, bool allowEmptyTypeArguments)
        {
            this.textField = text;

            this.allowEmptyTypeArgumentsField = allowEmptyTypeArguments;

            this.errorsField = new List<string>();
            this.positionField = 0;

            // The top level is parsed with parseGenericArguments false, so a ',' or '>' there
            // falls to the default case and counts as an unexpected character.
            this.parsedTypeField = new TypeNameParser(this, false).Parse();
        }

        public string[] Errors
        {
            get
            {
                return this.errorsField.ToArray();
            }
        }

        public bool HasErrors
        {
            get
            {
                return this.errorsField.Count != 0;
            }
        }

        public ParsedType ParsedType
        {
            get
            {
                return this.parsedTypeField;
            }
        }

        private int Position
        {
            get
            {
                return this.positionField;
            }
        }

        private bool EndOfText
        {
            get
            {
                return this.positionField >= this.Text.Length;
            }
        }

        /// <summary>
        /// False once the text is used up or any error is recorded; every parser loop tests it, so
        /// one error makes all of them unwind and return what they have, or null.
        /// </summary>
        private bool Resume
        {
            get
            {
                return !this.EndOfText && !this.HasErrors;
            }
        }

        private char CurrentChar
        {
            get
            {
                return this.Text[this.Position];
            }
        }

        public string Text
        {
            get
            {
                return this.textField;
            }
        }

        public bool AllowEmptyTypeArguments
        {
            get
            {
                return this.allowEmptyTypeArgumentsField;
            }
        }

        private bool MoveNext()
        {
            this.positionField++;

            return !this.EndOfText;
        }

        private void AddInvalidCharacterError()
        {
            this.errorsField.Add(string.Format("'{0}' unexpected character at position {1}", this.CurrentChar, this.Position + 1));
        }

        private void AddMissingCharacterError(string msg)
        {
            this.errorsField.Add(string.Format("'{0}' expected", msg));
        }

        private void AddError(string msg)
        {
            this.errorsField.Add(msg);
        }

        private abstract class ParserBase<TElement>
        {
            public abstract TElement Parse();

            protected TypeParser Context { get; set; }
        }

        private class TypeNameParser : ParserBase<ParsedType>
        {
            private readonly bool parseGenericArgumentsField;

            public TypeNameParser(TypeParser context, bool parseGenericArguments)
            {
                this.parseGenericArgumentsField = parseGenericArguments;

                this.Context = context;
            }

            /// <summary>
            /// Reads one name segment, then any '&lt;...&gt;' arguments, '[...]' ranks and a '?'
            /// marker, and gives the rest after a '.' to a fresh parser stored as nestedType;
            /// 'System.String' becomes segment 'System' whose nestedType is 'String'.
            /// </summary>
            public override ParsedType Parse()
            {
                ParsedType[] typeArguments = null;
                int[] arrayDimensions = null;
                ParsedType nestedType = null;

                var name = new StringBuilder();
                // True while name characters may still be appended; the first name character sets
                // it, and any space or punctuation clears it, so a later name character is an
                // error.
                var isFirstOrLast = false;
                var isNullable = false;

                while (this.Context.Resume)
                {
                    switch (this.Context.CurrentChar)
                    {
                        case '.':
                            // A '.' after '?' records an error; the nested parse below still
                            // starts but stops at once because Resume is now false.
                            if (isNullable)
                            {
                                this.Context.AddInvalidCharacterError();
                            }

                            isFirstOrLast = false;

                            this.Context.MoveNext();

                            // The nested parser takes the rest of this name up to a ',' or '>'
                            // that ends a type argument, so whatever it stops on also ends this
                            // parser.
                            nestedType = new TypeNameParser(this.Context, this.parseGenericArgumentsField).Parse();

                            continue;

                        case '<':

                            if (isNullable)
                            {
                                this.Context.AddInvalidCharacterError();
                            }

                            isFirstOrLast = false;

                            // TypeArgumentParser starts on this '<' and leaves the cursor after
                            // the matching '>'.
                            typeArguments = new TypeArgumentParser(this.Context).Parse();

                            continue;

                        case '[':
                            isFirstOrLast = false;

                            // ArrayDimensionParser starts on this '[' and stops on the first
                            // character after the last ']'.
                            arrayDimensions = new ArrayDimensionParser(this.Context).Parse();

                            continue;

                        // Inside a type argument, a ',' or '>' ends this argument without being
                        // consumed, so TypeArgumentParser reads it next; at top level both fall to
                        // default and are errors.
                        case ',':
                            if (!this.parseGenericArgumentsField)
                            {
                                goto default;
                            }

                            return this.MakeResult(name, typeArguments, arrayDimensions, nestedType, isNullable);

                        case '>':
                            if (!this.parseGenericArgumentsField)
                            {
                                goto default;
                            }

                            return this.MakeResult(name, typeArguments, arrayDimensions, nestedType, isNullable);

                        case '?':

                            // A second '?' or a '?' after ranks is an error: 'int?[]' parses, but
                            // 'int[]?' and 'int??' do not.
                            if (isNullable || (arrayDimensions != null))
                            {
                                this.Context.AddInvalidCharacterError();
                            }

                            isFirstOrLast = false;
                            isNullable = true;

                            this.Context.MoveNext();

                            continue;

                        case ' ':

                            isFirstOrLast = false;

                            this.Context.MoveNext();

                            continue;

                        default:

                            // Only the first name character may open the name; after a space or
                            // punctuation the name is non-empty and isFirstOrLast is false, so
                            // 'Foo Bar' and 'List<int>x' fail here and null is returned.
                            if (!isFirstOrLast && name.Length == 0)
                            {
                                isFirstOrLast = true;
                            }

                            var ch = this.Context.CurrentChar;

                            if (!isFirstOrLast || ch == ',' || ch == '>')
                            {
                                this.Context.AddInvalidCharacterError();
                                return null;
                            }

                            name.Append(ch);

                            this.Context.MoveNext();

                            break;
                    }
                }

                return this.MakeResult(name, typeArguments, arrayDimensions, nestedType, isNullable);
            }

            private ParsedType MakeResult(StringBuilder name, ParsedType[] typeArguments, int[] arrayDimensions, ParsedType nestedType, bool isNullable)
            {
                // This runs for every segment, so with empty arguments disallowed 'Dictionary<,>'
                // gets this error once for each empty argument.
                if (!this.Context.AllowEmptyTypeArguments && (name.ToString().Trim().Length == 0))
                {
                    this.Context.AddError("Missing Type Argument");
                }

                return new ParsedType(name.ToString().Trim(), typeArguments, arrayDimensions, nestedType, isNullable);
            }
        }

        private class TypeArgumentParser : ParserBase<ParsedType[]>
        {
            public TypeArgumentParser(TypeParser context)
            {
                this.Context = context;
            }

            /// <summary>
            /// Starts on '&lt;', parses comma-separated arguments with TypeNameParser in argument
            /// mode, and returns them once it consumes '&gt;'; 'Dictionary&lt;string, int&gt;'
            /// yields two arguments.
            /// </summary>
            public override ParsedType[] Parse()
            {
                var typeArguments = new List<ParsedType>();

                var isFirst = false;

                while (this.Context.Resume)
                {
                    switch (this.Context.CurrentChar)
                    {
                        case '<':
                            // isFirst records that the opening '<' was read; another '<' at this
                            // level, as in '<<', is an error.
                            if (isFirst)
                            {
                                this.Context.AddInvalidCharacterError();

                                return null;
                            }

                            isFirst = true;

                            this.Context.MoveNext();

                            typeArguments.Add(new TypeNameParser(this.Context, true).Parse());

                            break;

                        case ',':

                            this.Context.MoveNext();

                            typeArguments.Add(new TypeNameParser(this.Context, true).Parse());

                            break;

                        case ' ':

                            this.Context.MoveNext();

                            break;

                        case '>':

                            this.Context.MoveNext();

                            return typeArguments.ToArray();

                        default:

                            typeArguments.Add(new TypeNameParser(this.Context, true).Parse());

                            this.Context.MoveNext();

                            break;
                    }
                }

                // Running out of text before '>' adds "'>' expected"; stopping on an earlier error
                // returns null without another message.
                if (this.Context.EndOfText)
                {
                    this.Context.AddMissingCharacterError(">");
                }

                return null;
            }
        }

        private class ArrayDimensionParser : ParserBase<int[]>
        {
            public ArrayDimensionParser(TypeParser context)
            {
                this.Context = context;
            }

            /// <summary>
            /// Collects the rank of each bracket pair: 'int[,][]' reads 2, then 1.
            /// </summary>
            public override int[] Parse()
            {
                var arrayDimensions = new List<int>();

                var dimensionCount = 1;

                // True while inside a bracket pair; ',' counts as a rank separator only there, and
                // ']' is an error outside one.
                var isFirst = false;

                while (this.Context.Resume)
                {
                    char ch = this.Context.CurrentChar;

                    switch (ch)
                    {
                        case '[':

                            if (isFirst)
                            {
                                this.Context.AddInvalidCharacterError();

                                return null;
                            }

                            isFirst = true;
                            dimensionCount = 1;

                            this.Context.MoveNext();

                            break;

                        case ',':

                            if (!isFirst)
                            {
                                goto default;
                            }

                            dimensionCount++;
                            this.Context.MoveNext();

                            break;

                        case ']':

                            if (!isFirst)
                            {
                                this.Context.AddInvalidCharacterError();

                                return null;
                            }

                            isFirst = false;

                            arrayDimensions.Add(dimensionCount);

                            this.Context.MoveNext();

                            break;

                        case ' ':
                            this.Context.MoveNext();

                            break;

                        default:

                            // Any other character ends the suffix and returns the ranks reversed,
                            // as at the end of the text.
                            return arrayDimensions.AsEnumerable().Reverse().ToArray();

                    }
                }

                // Ending inside brackets, as in 'int[,', reports "']' expected" when the text ran
                // out and returns null.
                if (isFirst)
                {
                    if (this.Context.EndOfText)
                    {
                        this.Context.AddMissingCharacterError("]");
                    }

                    return null;
                }

                // At the end of the text the ranks come back reversed, so 'int[,][]' gives {1, 2}.
                return arrayDimensions.AsEnumerable().Reverse().ToArray();
            }
        }
    }
}
