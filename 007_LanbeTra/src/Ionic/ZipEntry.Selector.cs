using System;

using System.Text;
using System.Diagnostics;
using System.IO;

namespace Ionic
{
    internal abstract class SelectionCriterion
    {
        internal virtual bool Verbose
        {
            get;
            set;
        }

        internal abstract bool Evaluate(String filename);

        internal abstract bool Evaluate(Ionic.Zip.ZipEntry entry);

        [System.Diagnostics.Conditional("SelectorTrace")]
        protected static void CriterionTrace(string format, params object[] args)
        {
#if SelectorTrace
            Console.WriteLine(format, args);
#endif
        }
    }


    internal class SizeCriterion : SelectionCriterion
    {
        internal ComparisonOperator Operator;
        internal Int64 Size;
        public override String ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("size ")
                .Append(EnumUtil.GetDescription(Operator))
                .Append(" ")
                .Append(Size.ToString());
            return sb.ToString();
        }
        internal override bool Evaluate(string filename)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(filename);
            return _Evaluate(fi.Length);
        }

        private bool _Evaluate(Int64 Length)
        {
            bool result = false;
            switch (Operator)
            {
                case ComparisonOperator.GreaterThanOrEqualTo:
                    result = (Length >= this.Size);
                    break;
                case ComparisonOperator.GreaterThan:
                    result = (Length > this.Size);
                    break;
                case ComparisonOperator.LesserThanOrEqualTo:
                    result = (Length <= this.Size);
                    break;
                case ComparisonOperator.LesserThan:
                    result = (Length < this.Size);
                    break;
                case ComparisonOperator.EqualTo:
                    result = (Length == this.Size);
                    break;
                case ComparisonOperator.NotEqualTo:
                    result = (Length != this.Size);
                    break;
                default:
                    throw new ArgumentException("Operator");
            }
            return result;
        }


        internal override bool Evaluate(Ionic.Zip.ZipEntry entry)
        {
            return _Evaluate(entry.UncompressedSize);
        }

    }



    internal class TypeCriterion : SelectionCriterion
    {
        private char ObjectType;
        internal ComparisonOperator Operator;
        internal string AttributeString
        {
            get
            {
                return this.ObjectType.ToString();
            }
            set
            {
                if (value.Length != 1  || (value[0]!='D' && value[0]!='F'))
                    throw new ArgumentException("Specify a single character: either D or F");
                this.ObjectType = value[0];
            }
        }

        public override String ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("type ")
                .Append(EnumUtil.GetDescription(Operator))
                .Append(" ")
                .Append(AttributeString);
            return sb.ToString();
        }
        internal override bool Evaluate(string filename)
        {
            bool result = (ObjectType == 'D')   ? System.IO.Directory.Exists(filename)
                : System.IO.File.Exists(filename);

            if (Operator != ComparisonOperator.EqualTo) result = !result;
            return result;
        }

        internal override bool Evaluate(Ionic.Zip.ZipEntry entry)
        {
            bool result = (ObjectType == 'D') ? entry.IsDirectory : !entry.IsDirectory;
            if (Operator != ComparisonOperator.EqualTo) result = !result;
            return result;
        }

    }




    internal class CompoundCriterion : SelectionCriterion
    {
        internal LogicalConjunction Conjunction;
        internal SelectionCriterion Left;
        private SelectionCriterion _Right;
        internal SelectionCriterion Right
        {
            set
            {
                _Right = value;
                if (value == null)
                    Conjunction = LogicalConjunction.NONE;
                else if (Conjunction == LogicalConjunction.NONE)
                    Conjunction = LogicalConjunction.AND;
            }
            get
            {
                return _Right;
            }
        }

        internal override bool Evaluate(string filename)
        {
            bool result = Left.Evaluate(filename);
            switch (Conjunction)
            {
                case LogicalConjunction.AND:
                    if (result)
                        result = Right.Evaluate(filename);
                    break;
                case LogicalConjunction.OR:
                    if (!result)
                        result = Right.Evaluate(filename);
                    break;
                case LogicalConjunction.XOR:
                    result ^= Right.Evaluate(filename);
                    break;
                default:
                    throw new ArgumentException("Conjunction");
            }
            return result;
        }

        public override String ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append("(")
                .Append((Left != null) ? Left.ToString() : "null")
                .Append(" ")
                .Append(Conjunction.ToString())
                .Append(" ")
                .Append((Right != null) ? Right.ToString() : "null")
                .Append(")");
            return sb.ToString();
        }

        internal override bool Evaluate(Ionic.Zip.ZipEntry entry)
        {
            bool result = Left.Evaluate(entry);
            switch (Conjunction)
            {
                case LogicalConjunction.AND:
                    if (result)
                        result = Right.Evaluate(entry);
                    break;
                case LogicalConjunction.OR:
                    if (!result)
                        result = Right.Evaluate(entry);
                    break;
                case LogicalConjunction.XOR:
                    result ^= Right.Evaluate(entry);
                    break;
            }
            return result;
        }
    }
}
