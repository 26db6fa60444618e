/*
 * Records one text difference as a type, a start index and a length. Only TYPE_DELETED and
 * TYPE_INSERTED are accepted as types. Both the constructor and setDiffType check this, so every
 * instance has one of the two, while start and length take any integer.
 */
using System;

namespace TextMagic
{
    public class TextDiff
    {
        public static int TYPE_DELETED = 0x0102;
        public static int TYPE_INSERTED = 0x0103;

        private int diffType;

        private int diffStartIndex;

        private int diffLength;

        public TextDiff( int diffType, int diffStartIndex, int diffLength)
        {
            // The type is checked first, so an invalid type throws before the other fields are
            // set.
            setDiffType(diffType);
            this.diffStartIndex = diffStartIndex;
            setDiffLength(diffLength);
        }


        public int getDiffType()
        {
            return diffType;
        }

        public Boolean IsDeleted()
        {
            return diffType == TYPE_DELETED;
        }

        public Boolean IsInserted()
        {
            return diffType == TYPE_INSERTED;
        }

        public void setDiffType(int diffType)
        {
            // Any other value throws, and the rejected number is included in the message.
            if (diffType != TYPE_DELETED && diffType != TYPE_INSERTED)
            {
                throw new Exception("未知文本差异类型["+diffType+"]，差异类型示例：TextDiff.TYPE_DELETED");
            }
            this.diffType = diffType;
        }

        public int getDiffStartIndex()
        {
            return diffStartIndex;
        }

        public void setDiffStartIndex(int diffStartIndex)
        {
            this.diffStartIndex = diffStartIndex;
        }

        public void setDiffLength(int diffLength)
        {
            this.diffLength = diffLength;
        }

        public int getDiffLength()
        {
            return diffLength;
        }
    }
}
