namespace Inspector
{
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SBW;
 
/** the following is a line-by-line port of TokenStreams.java, up to 
 * the GetTokenFromStream() method. Not all functions are used/needed.
 */
public class TokenStream {

    /// <summary>
    /// Lookahead queue of tokens already read from the stream; index 0 is the next token GetToken
    /// returns.
    /// </summary>
    private ArrayList peekTokenList = new ArrayList();

    /**
     * Create a TokenStream based on a StreamReader.
     *
     * @param source_reader the StreamReader(stdin or fileStream) to read tokens from
     */
    public TokenStream(StreamReader source_reader, int line_number) {
        this.line_number = line_number;
        this.source_string = null;
        this.source_end = 0;


        if (source_reader != null) {
            source_string = null;
            this.source_reader = source_reader;
            this.source_buffer = new char[512];
            // With source_end at 0 the first GetChar finds the buffer empty and calls
            // FillSourceBuffer, which compacts or doubles this 512-char buffer as needed.
            this.source_end = 0;
        }
        else {
            throw new TokenStreamException("Source reader is null");
        }
        this.source_cursor = 0;
    }

    /** Create a TokenStream based on a string containing the input. */
    public TokenStream(String source_string, int line_number) {
        this.line_number = line_number;
        this.source_reader = null;
        this.source_string = source_string;
        // A null source_string throws NullReferenceException here. The whole input is already in
        // memory, so FillSourceBuffer is never called for this source.
        this.source_end = source_string.Length;
        this.source_cursor = 0;
    }

    /**
     * Return the current line number.
     */
    public int LineNumber {
        get {
            return line_number;
        }
        set {
            line_number = value;
        }
    }

    /**
     * Return true if the end of input was encountered.
     */
    public bool EOF {
        get {
            return hit_eof;
        }
    }


    /* if the next token matches the given token type,
     * it is consumed and the function returns true.
     * otherwise the function returns false.
     * No errors are generated if there is a mismatch.
     */
    public bool MatchToken(int tokenType) {
        // PeekToken queues the token, so the GetToken below removes that same token instead of
        // reading a new one.
        Token t = PeekToken();
        if (t.TokenType == tokenType) {
            GetToken();
            return true;
        }
        return false;
    }


    /* pushes the specified token onto a stack, such that the token will
     * be the next token get'ed. Use of this method should be rare, eg. JSParser
     *
     * @param t the Token to be pushed onto the token stream
     */
    public void PushToken(Token t) {
        // Inserting at the front makes the pushed token come out before any tokens already peeked.
        peekTokenList.Insert(0, t);
    }

    /* Return the next token in the stream without consuming it. */
    public Token PeekToken() {
        return PeekToken(0);
    }

    /* Return the lookAhead'th token in the stream without consuming any tokens.
     * ie. PeekToken(0) is the equivalent of PeekToken();
     * @lookAhead the 0-based index of the token check. 1 would mean one token 
     * ahead of the current token
     */
    public Token PeekToken(int lookAhead) {
        // Reads until the queue holds lookAhead + 1 tokens. Past the end, each read adds another
        // EOF token, so peeking beyond the input still succeeds.
        while (peekTokenList.Count <= lookAhead) {
            peekTokenList.Add(GetTokenFromStream());
        }
        return (Token)peekTokenList[lookAhead];
    }

    /* gets the next token from the token stream (consuming it). */
    public Token GetToken() {
        // Queued tokens are drained first so peeked and pushed tokens keep their order.
        if (peekTokenList.Count > 0) {
            Token t = (Token)(peekTokenList[0]);
            peekTokenList.RemoveAt(0);
            return t;
        }
        return GetTokenFromStream();
    }

    // code taken from org.mozilla.javascript.TokenStream
    private Token GetTokenFromStream() {

        int c;

        do
        {
            // Whitespace is discarded before a token starts; a '-' is kept for the number branch,
            // which reads it as the sign. IsJSSpace excludes line terminators, so a '\n' is not
            // skipped and reaches the final switch.
            c = GetChar();
            if (c == EOF_CHAR)
            {
                return new Token(Token.EOF, null);
            }
        }
        while (IsJSSpace(c));

        // is c the beginning of a complex value?
        if ((char)c == '(')
        {
            // Everything after '(' up to and including ')' is collected. At end of input the EOF
            // value, cast to char, is appended once before the loop stops.
            SBWComplex sc = new SBWComplex();

            StringBuilder sb = new StringBuilder();
            while ((char)c != ')')
            {
                if (c == EOF_CHAR)
                {
                    break;
                }
                else
                {
                    c = GetChar();
                    sb.Append((char)c);
                }
            }

            // Example: "(1.5+2i)" collects "1.5+2i)", splits into "1.5" and "2i)", and gives Real
            // 1.5 and Imag 2. Text with no '+' or with more than one, such as a negative imaginary
            // part or a signed exponent, gives the wrong part count and throws.
            string[] sarray = sb.ToString().Trim().Split('+');
            if (sarray.Length != 2)
            {
                throw new TokenStreamException("Expected to find complex in the format '(real+imag i)'");
            }

            sc.Real = Convert.ToDouble(sarray[0]);
            sc.Imag = Convert.ToDouble(sarray[1].Replace("i", "").Replace(")", ""));

            return new Token(Token.COMPLEX, sc);
        }

        // is c the beginning of a boolean value?
        if ((char)c == 't' || (char)c == 'T')
        {
            // Exactly three more characters are read and compared case-insensitively, so "TRUE" is
            // accepted. Short input is padded with the EOF value and fails the comparison.
            string ts = new string(new char[] { (char)c, (char)GetChar(), (char)GetChar(), (char)GetChar() });
            if (String.Compare(ts, "true", true) == 0)
            {
                return new Token(Token.BOOL, true);
            }
            else
            {
                throw new TokenStreamException("expected true, found " + ts);
            }
        }

        if ((char)c == 'f' || (char)c == 'F')
        {
            // Same as the true case, with four more characters.
            string ts = new string(new char[] { (char)c, (char)GetChar(), (char)GetChar(), (char)GetChar(), (char)GetChar() });
            if (String.Compare(ts, "false", true) == 0)
            {
                return new Token(Token.BOOL, false);
            }
            else
            {
                throw new TokenStreamException("expected false, found " + ts);
            }
        }

        // A '.' followed by a digit also starts a number, so ".5" becomes the Double 0.5.
        if (IsDigit(c) ||
            (((char)c == '.' || (char)c == '-') && IsDigit(PeekChar())))
        {
            string_buffer_top = 0;
            // A leading '-' is the sign: "-5" gives -5, "-0x1F" gives -31.
            bool isNegative = (char)c == '-';
            if (isNegative)
                c = GetChar();

            int numberRadix = 10;

            // A leading 0 picks the base: "0x" means hex, a further digit means octal, and
            // anything else leaves a plain 0 in the buffer. The 0 itself is not kept for hex or
            // octal.
            if ((char)c == '0')
            {
                c = GetChar();
                if ((char)c == 'x' || (char)c == 'X')
                {
                    numberRadix = 16;
                    c = GetChar();
                }
                else if (IsDigit(c))
                {
                    numberRadix = 8;
                }
                else
                {
                    AddToString('0');
                }
            }

            if (numberRadix == 16)
            {
                // xDigitToInt returns -1 for a non-hex char or EOF, which ends the loop.
                while (0 <= xDigitToInt(c))
                {
                    AddToString(c);
                    c = GetChar();
                }
            }

            else
            {

                while ('0' <= c && c <= '9')
                {
                    // An 8 or 9 in an octal literal prints a warning, and the digits are then read
                    // as decimal, so "019" gives 19.
                    if (numberRadix == 8 && c >= '8')
                    {
                        ReportCurrentLineWarning("msg.bad.octal.literal",
                                                    (c == '8') ? "8" : "9");
                        numberRadix = 10;
                    }
                    AddToString(c);
                    c = GetChar();
                }
            }

            bool isInteger = true;

            // Fractions and exponents are only recognised in base 10, so hex and octal literals
            // always give Integer tokens.
            if (numberRadix == 10 && (c == '.' || c == '-' || c == 'e' || c == 'E'))
            {
                isInteger = false;
                if ((char)c == '-')
                {
                    AddToString(c);
                    isNegative = true;
                    c = GetChar();
                }

                // watch for floating-point number in scientific notation format
                // ex: [-]d+.\d*e[+|-]\d+ where [] denotes optional. At least one
                // digit must occur before exponent
                if ((char)c == '.')
                {
                    do
                    {
                        AddToString(c);
                        c = GetChar();
                    } while (IsDigit(c));
                }

                // An exponent needs at least one digit after the optional sign, as in "1.5e-3".
                // "1e" or "1e+" throws.
                if (c == 'e' || c == 'E')
                {
                    AddToString(c);
                    c = GetChar();
                    if (c == '+' || c == '-')
                    {
                        AddToString(c);
                        c = GetChar();
                    }
                    if (!IsDigit(c))
                    {
                        throw new TokenStreamException("bad or missing exponent");
                    }
                    do
                    {
                        AddToString(c);
                        c = GetChar();
                    } while (IsDigit(c));
                }
            }
            // The character that ended the number is pushed back so the next token starts with it.
            UnGetChar(c);
            String numString = GetStringFromBuffer();
        
            if (numberRadix == 10)
            {
                try
                {
                    // Only FormatException is translated. An integer outside the Int32 range makes
                    // Int32.Parse throw OverflowException instead.
                    if (isInteger)
                    {
                        return new Token(Token.INT, 
                            Int32.Parse((isNegative ? "-" : "") + numString));
                    }
                    else
                    {
                        return new Token(Token.DOUBLE, 
                            Double.Parse((isNegative ? "-" : "") + numString));
                    }
                }
                catch (System.FormatException)
                {
                    throw new TokenStreamException(numString + " is not a valid number");
                }
            }
            else
            {
                // Example: "0x1F" leaves "1F" in the buffer and gives 31, and "017" leaves "17"
                // and gives 15.
                double dval = (isNegative ? -1 : 1) * this.StringToNumber(numString, 0, numberRadix);
                if (isInteger)
                {
                    return new Token(Token.INT, (int)dval);
                }
                else
                {
                    return new Token(Token.DOUBLE, dval);
                }
            }
        }

        // is c the beginning of a string?
        if ((char)c == '"' || (char)c == '\'')
        {
            int quoteChar = c;
            string_buffer_top = 0;
            c = GetChar();
            // The literal must close with the same quote character that opened it. The other quote
            // character is ordinary text.
            while (c != quoteChar)
            {
                // A string cannot span lines, and reaching the end of input before the closing
                // quote is an error.
                if (c == '\n' || c == EOF_CHAR)
                {
                    UnGetChar(c);
                    throw new TokenStreamException("Unterminated String Literal");
                }

                // Escapes not listed below, such as \\ or \", store the character after the
                // backslash as itself, so an escaped quote does not end the string.
                if (c == '\\')
                {
                    c = GetChar();
                    switch (c)
                    {
                        case 'b': c = '\b'; break;
                        case 'f': c = '\f'; break;
                        case 'n': c = '\n'; break;
                        case 'r': c = '\r'; break;
                        case 't': c = '\t'; break;
                        case 'v': c = 0xB; break;

                        case 'u':
                            int escapeStart = // save starting offset
                                string_buffer_top;
                            // The 'u' and its digits are written tentatively. If a non-hex char
                            // breaks the sequence, they stay as literal text without the
                            // backslash.
                            AddToString('u');
                            int unicodeEscape = 0;
                            bool badEscape = false;
                            for (int i = 0; i != 4; ++i)
                            {
                                c = GetChar();
                                unicodeEscape = (unicodeEscape << 4) |
                                                xDigitToInt(c);
                                // xDigitToInt gives -1 on a bad digit, and ORing it in sets every
                                // bit, so the result turns negative.
                                if (unicodeEscape < 0)
                                {
                                    badEscape = true;
                                    break;
                                }
                                AddToString(c);
                            }
                            if (badEscape)
                            {
                                // continue reprocesses c, the char that broke the sequence, as
                                // ordinary input. If it is the closing quote, the string ends.
                                continue;
                            }
                            // prepare for replace of stored 'u' sequence 
                            string_buffer_top = escapeStart;
                            c = unicodeEscape;
                            break;

                        case 'x':
                            c = GetChar();
                            int xDigit = xDigitToInt(c);
                            // \x needs exactly two hex digits, so \x41 gives 0x41. With fewer, the
                            // 'x' and any first digit are kept as literal text, and the breaking
                            // char is reprocessed.
                            if (xDigit < 0)
                            {
                                AddToString('x');
                                continue;
                            }
                            else
                            {
                                int digit = c;
                                c = GetChar();
                                xDigit = xDigitToInt(c);
                                if (xDigit < 0)
                                {
                                    AddToString('x');
                                    AddToString(digit);
                                    continue;
                                }
                                c = (xDigitToInt(digit) << 4) | xDigit;
                            }
                            break;

                        case '0':
                        case '1':
                        case '2':
                        case '3':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                            {
                                // Up to three octal digits are read. The third is taken only while
                                // the value is at most octal 37 (31), which keeps the result at most
                                // octal 377.
                                // So \101 gives 65, but \400 gives char 32 followed by '0'.
                                int val = c - '0';
                                c = GetChar();
                                if ('0' <= c && c < '8')
                                {
                                    val = 8 * val + c - '0';
                                    c = GetChar();
                                    if ('0' <= c && c < '8' && val <= 31)
                                    {
                                        // c is 3rd char of octal sequence only
                                        // if the first two digits are
                                        // between 0 and 3 inclusive; otherwise
                                        // it's the beginning of the next literal.
                                        val = 8 * val + c - '0';
                                        c = GetChar();
                                    }
                                }
                                // The first char not used by the escape is pushed back so the loop
                                // reads it next.
                                UnGetChar(c);
                                c = val;
                            }
                            break;
                    }
                }
                AddToString(c);
                c = GetChar();
            }
            String s = GetStringFromBuffer();
            return new Token(Token.STRING, s);
        }

        // Single-character tokens carry that character as their value.
        switch ((char)c)
        {
            case ',': return new Token(Token.COMMA, ',');
            case '{': return new Token(Token.LC, '{');
            case '}': return new Token(Token.RC, '}');
            case '[': return new Token(Token.LB, '[');
            case ']': return new Token(Token.RB, ']');
            case 'i': return new Token(Token.IMAG, 'i');
            default:
                throw new TokenStreamException("illegal character");
        }
    }


    /// <summary>
    /// GetChar returns int, so this value can never equal a real char, which lies between 0 and
    /// 0xFFFF.
    /// </summary>
    static int EOF_CHAR = -1;
    /// <summary>
    /// Neither 0x2028 nor 0x2029 has any of these bits set. A char that ANDs with this mask to
    /// nonzero therefore cannot be a line terminator and skips IsJSLineTerminator.
    /// </summary>
    static int EOL_HINT_MASK = 0xDFD0;


    /**
     * ported from org.mozilla.javascript.ScriptRuntime
     *
     * Convert a numeric string to a number. Ported directly from the
     * Java port of Rhino for consistency with Rhino version.
     *
     * @param s the numeric string
     * @param start the position of the first char of the number in 's'.
     *              zero = first char of 's'.
     * @param radix the radix of the number in 's', ie. 10 for decimal,
     *              16 for hexadecimal numbers, etc.
     * @return the number representated by 's'
     */
    double StringToNumber(String s, int start, int radix)
    {
        char digitMax = '9';
        char lowerCaseBound = 'a';
        char upperCaseBound = 'A';

        int len = s.Length;

        // Letters count as digits only below the radix. For radix 16 the bounds become 'g' and
        // 'G', so a-f and A-F map to 10-15.
        if (radix > 10) {
            lowerCaseBound = (char)('a' + radix - 10);
            upperCaseBound = (char)('A' + radix - 10);
        }
        int i;
        double dval = 0.0;
        // Stops at the first char that is not a digit in this radix, leaving i just past the
        // digits used. Example: "1F" in radix 16 gives 1*16 + 15 = 31.
        for (i = start; i < len; i++) {
            char c = s[i];
            int digit;
            if ('0' <= c && c <= digitMax) {
                digit = c - '0';
            } else if ('a' <= c && c < lowerCaseBound) {
                digit = c - 'a' + 10;
            } else if ('A' <= c && c < upperCaseBound) {
                digit = c - 'A' + 10;
            } else {
                break;
            }
            dval = dval * radix + digit;
        }
        // Text with no digit at all gives NaN.
        if (start == i) {
            return Double.NaN;
        }

        // Above 2^53 not every integer is representable as a double, so the multiply-add may have
        // rounded wrongly.
        if (dval >= 9007199254740992.0) {
            /* If we're accumulating a decimal number and the number
             * is >= 2^53, then the result from the repeated multiply-add
             * above may be inaccurate.  Call Java to get the correct
             * answer.
             */
            if (radix == 10) {
                try {
                    dval = Double.Parse(s);
                }
                catch (System.FormatException) {
                    dval = Double.NaN;
                }
            } else if (radix == 2 || radix == 4 || radix == 8 ||
                   radix == 16 || radix == 32)
            {
                /* The number may also be inaccurate for one of these bases.
                 * This happens if the addition in value*radix + digit causes
                 * a round-down to an even least significant mantissa bit
                 * when the first dropped bit is a one.  If any of the
                 * following digits in the number (which haven't been added
                 * in yet) are nonzero then the correct action would have
                 * been to round up instead of down.  An example of this
                 * occurs when reading the number 0x1000000000000081, which
                 * rounds to 0x1000000000000000 instead of 0x1000000000000100.
                 */
                int bitShiftInChar = 1;
                int digit = 0;

                const int SKIP_LEADING_ZEROS = 0;
                const int FIRST_EXACT_53_BITS = 1;
                const int AFTER_BIT_53 = 2;
                const int ZEROS_AFTER_54 = 3;
                const int MIXED_AFTER_54 = 4;

                // States: skip zero bits up to the first 1, keep exactly 53 bits, record bit 54,
                // then note whether any later bit is 1.
                int state = SKIP_LEADING_ZEROS;
                int exactBitsLimit = 53;
                double factor = 0.0;
                bool bit53 = false, bit54 = false;

                // Re-reads the digits from start to i one bit at a time, most significant bit
                // first. These chars were already checked above, so the decoding below needs no
                // checks. bitShiftInChar walks from radix/2 down to 1, e.g. 8, 4, 2, 1 for hex.
                for (;;) {
                    if (bitShiftInChar == 1) {
                        if (start == i)
                            break;
                        digit = s[start++];
                        if ('0' <= digit && digit <= '9')
                            digit -= '0';
                        else if ('a' <= digit && digit <= 'z')
                            digit -= 'a' - 10;
                        else
                            digit -= 'A' - 10;
                        bitShiftInChar = radix;
                    }
                    bitShiftInChar >>= 1;
                    bool bit = (digit & bitShiftInChar) != 0;

                    switch (state) {
                        case SKIP_LEADING_ZEROS:
                            if (bit) {
                                // The leading 1 counts as the first of the 53 kept bits.
                                --exactBitsLimit;
                                dval = 1;
                                state = FIRST_EXACT_53_BITS;
                            }
                            break;

                        case FIRST_EXACT_53_BITS:
                            dval *= 2;
                            if (bit)
                                dval += 1;
                            --exactBitsLimit;
                            if (exactBitsLimit == 0) {
                                bit53 = bit;
                                state = AFTER_BIT_53;
                            }
                            break;

                        case AFTER_BIT_53:
                            bit54 = bit;
                            // factor is 2 for the dropped bit 54 and doubles for each later bit,
                            // so dval * factor restores the magnitude.
                            factor = 2;
                            state = ZEROS_AFTER_54;
                            break;

                        case ZEROS_AFTER_54:
                            if (bit) {
                                state = MIXED_AFTER_54;
                            }
                            factor *= 2;
                            break;

                        case MIXED_AFTER_54:
                            factor *= 2;
                            break;
                    }
                }

                switch (state) {
                    case SKIP_LEADING_ZEROS:
                        dval = 0.0;
                        break;

                    case FIRST_EXACT_53_BITS:
                    case AFTER_BIT_53:
                        break;

                    // Round half to even: when only bit 54 is set among the dropped bits, round up
                    // only if the last kept bit is 1.
                    case ZEROS_AFTER_54:
                        if (bit53 && bit54)
                            dval += 1.0;
                        dval *= factor;
                        break;

                    // A later 1 bit puts the dropped part above half when bit 54 is set, so the
                    // value rounds up.
                    case MIXED_AFTER_54:
                        if (bit54)
                            dval += 1.0;
                        dval *= factor;
                        break;
                }
            }
        }

        return dval;
    }

    bool IsDigit(int c) {
        // Accepts ASCII digits only; EOF (-1) is not a digit.
        return '0' <= c && c <= '9';
    }

    static int xDigitToInt(int c)
    {
        // Returns 0 to 15 for hex digits in either case and -1 for everything else, including EOF.
        if (c <= '9')
        {
            c -= '0';
            if (0 <= c) { return c; }
        }
        else if (c <= 'F')
        {
            if ('A' <= c) { return c - ('A' - 10); }
        }
        else if (c <= 'f')
        {
            if ('a' <= c) { return c - ('a' - 10); }
        }
        return -1;
    }

    /* does c represent a whitespace character? must be less than 128 */
    public static bool IsJSSpace(int c)
    {
        // CR and LF are not whitespace here. GetChar returns them as '\n', which the token start
        // loop does not skip.
        if (c < 127)
        {
            return c == 32    // <SP>
                || c == 9       // <TAB>
                || c == 12     // <FF>
                || c == 11;    // <VT>
        }
        return c == 0xA0        // <NBSP>
            || System.Globalization.
                UnicodeCategory.SpaceSeparator ==
                    Char.GetUnicodeCategory((char)c);
    }

    /* 
     * Does c represent a line terminator?
     */
    public static bool IsJSLineTerminator(int c)
    {
        return c == '\n'        // <LF>
                    || c == '\r'    // <CR>
                    || c == 0x2028  // <LSEP>
                    || c == 0x2029; // <PSEP>
    }

    /*
     * Does c represent a format character (even though that class doesn't
     * exist in .NET, it does exist in javascript?!?). We'll say any character 
     * that isn't < 128, and isn't NBSP/etc.
     */
    static bool IsJSFormatChar(int c) 
    {
        // GetChar drops such characters entirely, so they never reach a token.
        return c > 127 && 
            System.Globalization.
                UnicodeCategory.Format == Char.GetUnicodeCategory((char)c);
    }

    String GetStringFromBuffer() {
        // Callers reset string_buffer_top to 0 at the start of each token.
        return new String(string_buffer, 0, string_buffer_top);
    }

    void AddToString(int c) {
        // Doubles the buffer when full, e.g. from 128 to 256. Ints are cast to char, so the EOF
        // value is stored as 0xFFFF.
        int N = string_buffer_top;
        if (N == string_buffer.Length) {
            char[] tmp = new char[string_buffer.Length * 2];
            Array.Copy(string_buffer, 0, tmp, 0, N);
            string_buffer = tmp;
        }
        string_buffer[N] = (char)c;
        string_buffer_top = N + 1;
    }

    void UnGetChar(int c) {
        // can not unread past across line boundry
        if (unget_cursor != 0 && unget_buffer[unget_cursor - 1] == '\n') {
            throw new TokenStreamException("can not unread past across line boundary");
        }
        unget_buffer[unget_cursor++] = c;
    }

    /// <summary>
    /// Occupies one slot of unget_buffer until the next GetChar.
    /// </summary>
    int PeekChar() {
        int c = GetChar();
        UnGetChar(c);
        return c;
    }

    /**
     * Return the next character in the input possibly pushed back.
     * And functions like UnGetChar or PeekChar.
     */
    int GetChar() {
        // Pushed-back chars come out in LIFO order and bypass line counting, so no char is counted
        // twice.
        if (unget_cursor != 0) {
            return unget_buffer[--unget_cursor];
        }

        int c;
        for (;;) {
            if (source_string != null) {
                if (source_cursor == source_end) {
                    hit_eof = true;
                    return TokenStream.EOF_CHAR;
                }
                c = source_string[source_cursor++];
            }
            else {
                if (source_cursor == source_end && !FillSourceBuffer()) {
                    hit_eof = true;
                    return TokenStream.EOF_CHAR;
                }
                c = source_buffer[source_cursor++];
            }

            // The line number advances when the char after a terminator is read, not on the
            // terminator itself. For "\r\n" the '\n' is dropped, so the pair returns one '\n' and
            // counts once.
            if (line_end_char >= 0) {
                if (line_end_char == '\r' && c == '\n') {
                    line_end_char = '\n';
                    continue;
                }
                line_end_char = -1;
                // This is the buffer index of the first char of the new line, which
                // FillSourceBuffer keeps when compacting.
                line_start = source_cursor - 1;
                this.LineNumber++; 
            }

            // Every line terminator, including CR and the Unicode separators, is returned as '\n'.
            if (c <= 127) {
                if (c == '\n' || c == '\r') {
                    line_end_char = c;
                    c = '\n';
                }
            }
            else {
                // Format chars above 127 are skipped without being returned.
                if (IsJSFormatChar(c)) {
                    continue;
                }

                else if (((c & EOL_HINT_MASK) == 0) && IsJSLineTerminator(c)) {
                    line_end_char = c;
                    c = '\n';
                }
            }
            break;
        }
        return c;
    }

    bool FillSourceBuffer() {
        if (source_string != null) {
            throw new TokenStreamException("source string is null");
        }

        // When the buffer is full, the completed lines before line_start are discarded by shifting
        // the current line to index 0. If one line fills the whole buffer, the buffer is doubled
        // instead. Example: a 512-char buffer with the line starting at 300 keeps 212 chars and
        // moves the cursor back by 300.
        if (source_end == source_buffer.Length) {
            if (line_start != 0) {
                Array.Copy(source_buffer, line_start, source_buffer, 0,
                          source_end - line_start);
                source_end -= line_start;
                source_cursor -= line_start;
                line_start = 0;
            }
            else {
                char[] tmp = new char[source_buffer.Length * 2];
                Array.Copy(source_buffer, 0, tmp, 0, source_end);
                source_buffer = tmp;
            }
        }

        int n = source_reader.Read(source_buffer, 
                            source_end,
                            source_buffer.Length - source_end);
        // StreamReader.Read returns 0 only at end of input.
        if (n == 0) {
            return false;
        }
        source_end += n;
        return true;
    }

    public void ReportCurrentLineWarning(String message, String str) {
        // The warning is only printed, and tokenizing continues.
        Console.WriteLine("warning: {0}, {1}, {2}", message, LineNumber, str);
    }

    internal static string to_string(Array a) {
        string result = string.Empty;
        // Every element must be a char. Any other element type makes the foreach cast throw
        // InvalidCastException.
        foreach (char c in a) {
            result += c;
        }
        return result;
    }

    /// <summary>
    /// Starts at the constructor value, and GetChar advances it once per line terminator.
    /// </summary>
    int line_number;

    /// <summary>
    /// Set once the end of input is read and never cleared. Pushed-back chars can still be returned
    /// afterwards.
    /// </summary>
    bool hit_eof = false;

    private char[] source_buffer;// could make this a StringBuilder
    /// <summary>
    /// GetChar reads at this index and then advances it.
    /// </summary>
    private int source_cursor;// points to index of *current* char
    private int source_end;// index+1 of last char in buffer
    private StreamReader source_reader; // the input stream of chars to read
    internal String source_string; // could make this a StringBuilder

    /** buffer of chars for the token currently being collected */
    char[] string_buffer = new char[128];
    /// <summary>
    /// Length of the token text collected so far in string_buffer.
    /// </summary>
    int string_buffer_top;

    /**
     * Buffer for character(essentially a LIFO) pushed-back onto the input 
     * character stream for parsing by subfunctions. 
     */
    int[] unget_buffer = new int[3];
    /// <summary>
    /// Count of pending chars. GetChar returns unget_buffer[unget_cursor - 1] first.
    /// </summary>
    int unget_cursor;

    /// <summary>
    /// -1 when the last char read was not a line terminator. Otherwise it holds that terminator, so
    /// the next char starts a new line.
    /// </summary>
    int line_end_char = -1;
    int line_start = 0;

}                                                    // TokenStream

}
