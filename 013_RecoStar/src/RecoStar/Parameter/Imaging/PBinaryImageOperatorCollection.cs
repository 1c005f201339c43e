/*
 * Typed collection of binary image operators. Two indexers return members cast to
 * PBinaryImageOperator. Each Insert method adds a new member by passing an operator type name and
 * a caller-chosen name to the base InsertMember, then casts the result to the matching class.
 * Sequence operators such as ImageSequenceOperator hand out this collection through their
 * BinaryImageSequence property. Two insert methods are marked obsolete and raise compiler warnings
 * when used.
 */
namespace RecoStar.Parameter.Imaging
{
    public class PBinaryImageOperatorCollection : PCollection
    {
        internal override PObject CloneWrapper()
        {
            // Returns an empty wrapper of this type with a null pointer; members are not copied
            // here.
            return new PBinaryImageOperatorCollection();
        }

        internal unsafe PBinaryImageOperatorCollection ()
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

        public static new PBinaryImageOperatorCollection FromString(string serial)
        {
            return (PBinaryImageOperatorCollection)PFolder.FromString(serial);
        }

        /// <summary>
        /// IndexerName renames the indexer's compiled property from Item to PBinaryImageOperator
        /// for other .NET languages. Both overloads carry the same name, as C# requires.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("PBinaryImageOperator")]
        public new PBinaryImageOperator this[string itemName]
        {
            get
            {
                // The direct cast throws InvalidCastException if the named member is not a
                // PBinaryImageOperator. A null from the base indexer stays null.
                return (PBinaryImageOperator)base[itemName];
            }
        }

        [System.Runtime.CompilerServices.IndexerName("PBinaryImageOperator")]
        public new PBinaryImageOperator this[int index]
        {
            get
            {
                // Index-based access follows the same cast rule; range checking is left to the
                // base indexer.
                return (PBinaryImageOperator)base[index];
            }
        }

        new public RecoStar.Parameter.Imaging.BinaryCutOperator InsertBinaryCutOperator(string name)
        {
            // The first argument is the type name of the operator to create and must match the
            // cast target, or the cast throws InvalidCastException. The name is passed through
            // unchanged as the new member's name.
            return (RecoStar.Parameter.Imaging.BinaryCutOperator)base.InsertMember("BinaryCutOperator", name);
        }

        new public RecoStar.Parameter.Imaging.BinaryRotateOperator InsertBinaryRotateOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.BinaryRotateOperator)base.InsertMember("BinaryRotateOperator", name);
        }

        new public RecoStar.Parameter.Imaging.BinaryMaskOperator InsertBinaryMaskOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.BinaryMaskOperator)base.InsertMember("BinaryMaskOperator", name);
        }

        new public RecoStar.Parameter.Imaging.BinaryRemoveScannerDropoutLinesOperator InsertBinaryRemoveScannerDropoutLinesOperator(string name)
        {
            // Follows the same pattern: the type name BinaryRemoveScannerDropoutLinesOperator goes
            // in, and the result is cast to that class.
            return (RecoStar.Parameter.Imaging.BinaryRemoveScannerDropoutLinesOperator)base.InsertMember("BinaryRemoveScannerDropoutLinesOperator", name);
        }

        new public RecoStar.Parameter.Imaging.RemoveShadingOperator InsertRemoveShadingOperator(string name)
        {
            // RemoveShadingOperator lacks the Binary prefix but is still inserted into this binary
            // collection under its own type name.
            return (RecoStar.Parameter.Imaging.RemoveShadingOperator)base.InsertMember("RemoveShadingOperator", name);
        }

        new public RecoStar.Parameter.Imaging.RemoveBlackSpecklesOperator InsertRemoveBlackSpecklesOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.RemoveBlackSpecklesOperator)base.InsertMember("RemoveBlackSpecklesOperator", name);
        }

        new public RecoStar.Parameter.Imaging.RemoveWhiteSpecklesOperator InsertRemoveWhiteSpecklesOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.RemoveWhiteSpecklesOperator)base.InsertMember("RemoveWhiteSpecklesOperator", name);
        }

        new public RecoStar.Parameter.Imaging.RepairMatrixOperator InsertRepairMatrixOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.RepairMatrixOperator)base.InsertMember("RepairMatrixOperator", name);
        }

        new public RecoStar.Parameter.Imaging.ProtectAreaOperator InsertProtectAreaOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.ProtectAreaOperator)base.InsertMember("ProtectAreaOperator", name);
        }

        new public RecoStar.Parameter.Imaging.RemoveBarCodesOperator InsertRemoveBarCodesOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.RemoveBarCodesOperator)base.InsertMember("RemoveBarCodesOperator", name);
        }

        /// <summary>
        /// Marked obsolete, with a message directing callers to InsertRemoveBarCodesOperator. It
        /// still inserts a ProtectBarCodesOperator member.
        /// </summary>
        [System.ObsoleteAttribute("The class ProtectBarCodesOperator is obsolete; use class RemoveBarCodesOperator in" +
            "stead")]
        new public RecoStar.Parameter.Imaging.ProtectBarCodesOperator InsertProtectBarCodesOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.ProtectBarCodesOperator)base.InsertMember("ProtectBarCodesOperator", name);
        }

        /// <summary>
        /// Marked obsolete without naming a replacement. It still inserts a
        /// RemoveGraphicLinesOperator member.
        /// </summary>
        [System.ObsoleteAttribute("This method is obsolete")]
        new public RecoStar.Parameter.Imaging.RemoveGraphicLinesOperator InsertRemoveGraphicLinesOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.RemoveGraphicLinesOperator)base.InsertMember("RemoveGraphicLinesOperator", name);
        }

        new public RecoStar.Parameter.Imaging.DetectPaperAreaOperator InsertDetectPaperAreaOperator(string name)
        {
            // Returns the created DetectPaperAreaOperator cast from the base result. A null base
            // result is returned as null.
            return (RecoStar.Parameter.Imaging.DetectPaperAreaOperator)base.InsertMember("DetectPaperAreaOperator", name);
        }

        new public RecoStar.Parameter.Imaging.RemoveLineSystemOperator InsertRemoveLineSystemOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.RemoveLineSystemOperator)base.InsertMember("RemoveLineSystemOperator", name);
        }

        new public RecoStar.Parameter.Imaging.RemovePunchHolesOperator InsertRemovePunchHolesOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.RemovePunchHolesOperator)base.InsertMember("RemovePunchHolesOperator", name);
        }

        new public RecoStar.Parameter.Imaging.BinaryBoxOperator InsertBinaryBoxOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.BinaryBoxOperator)base.InsertMember("BinaryBoxOperator", name);
        }

        new public RecoStar.Parameter.Imaging.BinaryAutoRotateOperator InsertBinaryAutoRotateOperator(string name)
        {
            // Each call creates a new member. The name argument is passed as is, so duplicate
            // handling is decided inside InsertMember.
            return (RecoStar.Parameter.Imaging.BinaryAutoRotateOperator)base.InsertMember("BinaryAutoRotateOperator", name);
        }

        new public RecoStar.Parameter.Imaging.RegisterImageOperator InsertRegisterImageOperator(string name)
        {
            // Inserts a RegisterImageOperator as a binary step. The sequence operators also expose
            // a separate RegisterImage flag.
            return (RecoStar.Parameter.Imaging.RegisterImageOperator)base.InsertMember("RegisterImageOperator", name);
        }

        new public RecoStar.Parameter.Imaging.IsolatedDespeckleOperator InsertIsolatedDespeckleOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.IsolatedDespeckleOperator)base.InsertMember("IsolatedDespeckleOperator", name);
        }

        new public RecoStar.Parameter.Imaging.GrowErodeOperator InsertGrowErodeOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.GrowErodeOperator)base.InsertMember("GrowErodeOperator", name);
        }

        new public RecoStar.Parameter.Imaging.SmoothContourOperator InsertSmoothContourOperator(string name)
        {
            return (RecoStar.Parameter.Imaging.SmoothContourOperator)base.InsertMember("SmoothContourOperator", name);
        }

        new public RecoStar.Parameter.Imaging.BinaryScaleOperator InsertBinaryScaleOperator(string name)
        {
            // Inserts a BinaryScaleOperator, whose enums describe optimization mode, scale unit
            // and aspect handling.
            return (RecoStar.Parameter.Imaging.BinaryScaleOperator)base.InsertMember("BinaryScaleOperator", name);
        }
    }
}
