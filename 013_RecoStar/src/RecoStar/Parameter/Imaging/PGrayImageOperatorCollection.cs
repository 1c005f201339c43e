/*
 * Typed collection of gray image operators, handed out by the sequence operators through
 * GrayImageSequence. Its indexers cast members to PGrayImageOperator. Each Insert method creates a
 * member of one gray operator kind through the base InsertMember, passing the kind's type name and
 * the caller's name, then casts the result to that class.
 */
namespace RecoStar.Parameter.Imaging
{
    public class PGrayImageOperatorCollection : PCollection
    {
        internal override PObject CloneWrapper()
        {
            // Returns a new empty wrapper of this type with a null pointer; no members are copied.
            return new PGrayImageOperatorCollection();
        }

        internal unsafe PGrayImageOperatorCollection ()
        {
            try
            {
                this.m_Pointer = null;
            }
            catch (System.Exception)
            {
                this.Dispose(true);
                throw;
            }
        }

        public static new PGrayImageOperatorCollection FromString(string serial)
        {
            return (PGrayImageOperatorCollection)PFolder.FromString(serial);
        }

        /// <summary>
        /// IndexerName gives both indexer overloads the compiled name PGrayImageOperator instead of
        /// Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("PGrayImageOperator")]
        public new PGrayImageOperator this[string itemName]
        {
            get
            {
                // This is a direct cast, so a member that is not a PGrayImageOperator throws
                // InvalidCastException rather than returning null.
                return (PGrayImageOperator)base[itemName];
            }
        }

        [System.Runtime.CompilerServices.IndexerName("PGrayImageOperator")]
        public new PGrayImageOperator this[int index]
        {
            get
            {
                // The index form uses the same cast; bounds handling is left to the base indexer.
                return (PGrayImageOperator)base[index];
            }
        }

        new public RecoStar.Parameter.Imaging.GrayCutOperator InsertGrayCutOperator(string name)
        {
            // The type name string and the cast class must name the same operator. A mismatch
            // makes the cast throw InvalidCastException.
            return (RecoStar.Parameter.Imaging.GrayCutOperator)base.InsertMember("GrayCutOperator", name);
        }

        new public RecoStar.Parameter.Imaging.GrayRotateOperator InsertGrayRotateOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.GrayRotateOperator)base.InsertMember("GrayRotateOperator", name);
        }

        new public RecoStar.Parameter.Imaging.GrayDoubleResolutionOperator InsertGrayDoubleResolutionOperator(string name)
        {
            // Inserts a GrayDoubleResolutionOperator. Its counterpart GrayHalveResolutionOperator
            // is inserted by InsertGrayHalveResolutionOperator.
            return (RecoStar.Parameter.Imaging.GrayDoubleResolutionOperator)base.InsertMember("GrayDoubleResolutionOperator", name);
        }

        new public RecoStar.Parameter.Imaging.GraySmoothOperator InsertGraySmoothOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.GraySmoothOperator)base.InsertMember("GraySmoothOperator", name);
        }

        new public RecoStar.Parameter.Imaging.GrayDespeckleOperator InsertGrayDespeckleOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.GrayDespeckleOperator)base.InsertMember("GrayDespeckleOperator", name);
        }

        new public RecoStar.Parameter.Imaging.GrayDespeckle2Operator InsertGrayDespeckle2Operator(string name)
        {
            // GrayDespeckle2Operator is a separate type name from GrayDespeckleOperator, so each
            // has its own insert method.
            return (RecoStar.Parameter.Imaging.GrayDespeckle2Operator)base.InsertMember("GrayDespeckle2Operator", name);
        }

        new public RecoStar.Parameter.Imaging.GrayEnhanceContrastOperator InsertGrayEnhanceContrastOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.GrayEnhanceContrastOperator)base.InsertMember("GrayEnhanceContrastOperator", name);
        }

        new public RecoStar.Parameter.Imaging.GrayJpegOperator InsertGrayJpegOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.GrayJpegOperator)base.InsertMember("GrayJpegOperator", name);
        }

        new public RecoStar.Parameter.Imaging.GrayScaleOperator InsertGrayScaleOperator(string name)
        {
            // Inserts a GrayScaleOperator, a gray-image step distinct from BinaryScaleOperator in
            // the binary collection.
            return (RecoStar.Parameter.Imaging.GrayScaleOperator)base.InsertMember("GrayScaleOperator", name);
        }

        new public RecoStar.Parameter.Imaging.GrayHalveResolutionOperator InsertGrayHalveResolutionOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.GrayHalveResolutionOperator)base.InsertMember("GrayHalveResolutionOperator", name);
        }
    }
}
