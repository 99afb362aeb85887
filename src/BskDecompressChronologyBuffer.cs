/*
 * Decodes an LZW-style compressed byte list into a new byte list. The constructor seeds a
 * 4096-entry dictionary with 257 roots. Decode then loops over codes from ReadCode, which reads
 * variable-width values through ReadBits. WriteString expands each code into the list that Target
 * returns, and each step adds one dictionary entry. When the dictionary fills, Shrink drops
 * entries that no other entry extends and packs the rest, and decoding goes on.
 */
using System.Collections.Generic;

namespace ZalviRa
{
    internal class BskDecompressChronologyBuffer
    {
        /// <summary>
        /// Each entry holds one byte in Name and its prefix entry in Dad, so a code's string is
        /// read by following Dad up to a root; Son is only a temporary forward link.
        /// </summary>
        private class DicItem
        {
            public int Name;
            public int Son;
            public int Dad;
        }

        /// <summary>
        /// Codes 0 to 255 are single bytes; 256 is Nil, which ends decoding when read from the
        /// stream and means no link inside the dictionary.
        /// </summary>
        private static readonly int FstCode = 257;

        private readonly int DicSize = 4096;
        private readonly int Base = 256;
        private readonly int Nil = FstCode - 1;
        /// <summary>
        /// int.MaxValue lies far above any byte or code value, so it never collides with one.
        /// </summary>
        private readonly int Eof = int.MaxValue;

        /// <summary>
        /// Never assigned, so it keeps int's default of 0; Shrink writes it into Son as a temporary
        /// mark.
        /// </summary>
        private readonly int Unused;

        private long _bitbuf;
        private long _bits;
        private int _code;
        private int _codeLen = 9;
        /// <summary>
        /// Starts at 256 rather than 257 because the first code adds no entry but still increments
        /// it.
        /// </summary>
        private int _available = FstCode - 1; // Next free entry in Dic
        private int _mapped;
        private int _tagged;
        private int _pureChar;
        private DicItem[] _dic;
        private List<byte> _source;
        private int _sourcePos;
        private List<byte> _target;

        public List<byte> Target()
        {
            return _target;
        }

        public BskDecompressChronologyBuffer(List<byte> buffer)
        {
            _source = buffer;
            _dic = new DicItem[DicSize];
            _target = new List<byte>();

            for (int i = 0; i < DicSize; i++)
                _dic[i] = new DicItem();

            for (int i = 0; i < FstCode; i++)
            {
                _dic[i].Name = i;
                _dic[i].Son = Nil;
                _dic[i].Dad = Nil;
            }
        }

        /// <summary>
        /// True only when the input runs out; a Nil code, a code above _available, a null source or
        /// any exception gives false.
        /// </summary>
        public bool Decode()
        {
            try
            {
                if (_source == null)
                {
                    return false;
                }

                int oldCode = Nil;

                for (; ; )
                {
                    _code = ReadCode();
                    if (_code == Eof || _code == Nil || _code > _available)
                        break;

                    int firstByte;
                    // A code equal to _available names the entry this very step creates: the
                    // previous string plus its own first byte, e.g. previous 'ab' gives 'aba'.
                    if ((_code == _available) && (oldCode != Nil))
                    {
                        firstByte = WriteString(oldCode);
                        Fputc((byte)firstByte);
                    }
                    else
                        firstByte = WriteString(_code);
                    if (oldCode != Nil)
                    {
                        _dic[_available].Name = firstByte;
                        _dic[_available].Son = Nil;
                        _dic[_available].Dad = oldCode;
                    }
                    _available++;

                    if (_available == (1 << _codeLen))
                        _codeLen++;
                    oldCode = _code;
                    // After Shrink lowers _available, the width drops to the least one above half
                    // of it, e.g. 1000 with 12 bits falls to 10; the decrement offsets the
                    // increment of the next, entry-less step.
                    if (_available == DicSize)
                    {
                        Shrink();
                        while (_available <= (1 << (_codeLen - 1)))
                            _codeLen--;
                        _available--;
                        oldCode = Nil;
                    }
                }
                return (_code == Eof);
            }
            catch
            {
                return false;
            }
        }

        private int ReadCode()
        {
            int i;
            int j;

            // In normal mode a value at or below _available is a code, while a larger one is a
            // byte offset by _available + 1 and starts tagged mode, e.g. with 9 bits and
            // _available 300, 100 gives 100 and 400 gives 99.
            if (_tagged == 0)
            {
                i = ReadBits(_codeLen);
                if (i == Eof)
                    return Eof;
                if (_mapped == 0)
                {
                    if (i <= _available)
                    {
                        if ((i + _available + 1) < (1 << _codeLen))
                            _mapped = 1;
                        return i;
                    }
                    else
                    {
                        i -= _available + 1;
                        _tagged = 1;
                        _pureChar = 1;
                        return i;
                    }
                }
                else
                {
                    // Mapped mode adds Base, so 40 with _available 300 gives 296; larger values
                    // take the tagged path with the offset _available + 1 - Base.
                    _mapped = 0;
                    if (i <= _available - Base)
                    {
                        if ((i + _available + 1 - Base) < (1 << _codeLen))
                            _mapped = 1;
                        return i + Base;
                    }
                    else
                    {
                        i -= _available + 1 - Base;
                        _tagged = 1;
                        _pureChar = 1;
                        return i + Base;
                    }
                }
            }
            else
            {
                // Tagged mode: one raw 8-bit value follows the switch, then each code has a 1-bit
                // flag, 0 for another raw byte and 1 for a full-width code with the Base offset.
                if (_pureChar > 0)
                {
                    i = ReadBits(8);
                    _pureChar = 0;
                    return i;
                }
                else
                {
                    j = ReadBits(1);
                    if (j == Eof)
                        return Eof;
                    if (j == 0)
                    {
                        i = ReadBits(8);
                        return i;
                    }
                    else
                    {
                        _tagged = 0;
                        i = ReadBits(_codeLen);
                        if (i == Eof)
                            return Eof;
                        if (i > _available - Base)
                        {
                            i -= _available - Base + 1;
                            _tagged = 1;
                            _pureChar = 1;
                        }
                        else if ((i + _available + 1 - Base) < (1 << _codeLen))
                        {
                            _mapped = 1;
                        }
                        return i + Base;
                    }
                }
            }
        }

        private int Fgetc()
        {
            if (_sourcePos < _source.Count)
                return _source[_sourcePos++] & 0xff;
            else
                return Eof;
        }

        private void Fputc(byte value)
        {
            _target.Add(value);
        }

        /// <summary>
        /// Reads bits most significant first, refilling a byte at a time: with 3 bits buffered, a
        /// 9-bit read adds one byte and leaves 2. Running out of input returns Eof.
        /// </summary>
        private int ReadBits(int len)
        {
            while (_bits < len)
            {
                int c = Fgetc();

                if (c == Eof)
                    return Eof;

                _bitbuf = (_bitbuf << 8) | (uint)(c);
                _bits += 8;
            }

            _bits -= len;
            return (int)(_bitbuf >> (int)_bits) & ((1 << len) - 1);
        }

        /// <summary>
        /// Walks Dad up to the root, setting each parent's Son, then walks Son back down emitting
        /// bytes and resetting Son to Nil for the next call, e.g. 300 ('c') under 258 ('b') under
        /// root 97 writes 'abc' and returns 97.
        /// </summary>
        private int WriteString(int codeValue)
        {
            for (; _dic[codeValue].Dad != Nil; codeValue = _dic[codeValue].Dad)
            {
                _dic[_dic[codeValue].Dad].Son = codeValue;
            }
            int firstByte = _dic[codeValue].Name;
            do
            {
                int nextValue = _dic[codeValue].Son;
                _dic[codeValue].Son = Nil;
                Fputc((byte)_dic[codeValue].Name);
                codeValue = nextValue;
            } while (codeValue != Nil);
            return firstByte;
        }

        /// <summary>
        /// Entries are handled top down, so children, added after their parent, come first: an
        /// entry nothing extends becomes Unused and lowers _available, and any other joins its
        /// parent's child list, headed by Son and chained through Dad.
        /// </summary>
        private void Shrink()
        {
            int posLast = _available - 1; // last place in Dic
            for (; posLast >= FstCode; posLast--)
            {
                int posDad = _dic[posLast].Dad;
                if (_dic[posDad].Son == Nil)
                    _dic[posDad].Son = Unused;
                if (_dic[posLast].Son == Nil)
                {
                    _dic[posLast].Son = Unused;
                    if (posLast < _available)
                        _available = posLast;
                }
                else
                {
                    if (_dic[posLast].Son == Unused)
                        _dic[posLast].Son = Nil;
                    if (_dic[posDad].Son == Unused)
                        _dic[posDad].Son = Nil;
                    _dic[posLast].Dad = _dic[posDad].Son;
                    _dic[posDad].Son = posLast;
                }
            }

            for (int i = 0; i < FstCode; i++)
            {
                if (_dic[i].Son == Unused)
                    _dic[i].Son = Nil;
            }

            // Any link pointing above _available moves that entry into slot _available, marks the
            // old slot Unused and advances _available to the next Unused slot.
            for (int i = 0; i < _available; i++)
            {
                int s = _dic[i].Son;
                if (s != Nil)
                {
                    if (s > _available)
                    {
                        _dic[_available].Dad = _dic[s].Dad;
                        _dic[_available].Son = _dic[s].Son;
                        _dic[_available].Name = _dic[s].Name;
                        _dic[i].Son = _available;
                        _dic[s].Son = Unused;
                        do
                        {
                            _available++;
                        } while (_dic[_available].Son != Unused);
                    }
                }
                s = _dic[i].Dad;
                if (s != Nil)
                {
                    if (s > _available)
                    {
                        _dic[_available].Dad = _dic[s].Dad;
                        _dic[_available].Son = _dic[s].Son;
                        _dic[_available].Name = _dic[s].Name;
                        _dic[i].Dad = _available;
                        _dic[s].Son = Unused;
                        do
                        {
                            _available++;
                        } while (_dic[_available].Son != Unused);

                    }
                }
            }

            // Rebuilds Dad as the parent link from those child lists and clears every Son to Nil,
            // as WriteString expects.
            for (int i = 0; i < _available; i++)
            {
                int node = _dic[i].Son;
                _dic[i].Son = Nil;
                while (node != Nil)
                {
                    int next = _dic[node].Dad;
                    _dic[node].Dad = i;
                    node = next;
                }
            }
        }
    }
}
