/*
 * Checks the rules that accept or refuse an upload row, and the lookups that turn display names
 * into codes. Each theory row gives a component, org unit, ref doc type and number, and the
 * expected error, or null for a valid row. The last two rows also give a unique id and a
 * semicolon-separated key code.
 */
using System.Collections.Generic;
using AvnDocAttachBulkServiceProxy.AvnDocAttachServiceProxy;
using Xunit;

namespace BulkUploader.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// The cases cover, in order, a missing org unit, a component left at --Select--, an empty
        /// ref doc number, and two ref doc types that do not belong to Goods Receipt. Then come
        /// accepted pairs, including --Select-- with Eng. Doc #, and finally a keyed row whose
        /// number matches or differs from the key code's third field.
        /// </summary>
        [Theory]
        [InlineData("Purchase Order", "", "Purchase Order #", "PO-1", "Unable to process. Please select a value for 'Org. Unit Name' to proceed.")]
        [InlineData("--Select--", "2", " --select-- ", "PO-1", "Unable to process. Please select a value for 'Business Component Name' to proceed.")]
        [InlineData("Purchase Order", "2", "Purchase Order #", "", "Unable to process. Please enter Ref. Doc # to proceed.")]
        [InlineData("Goods Receipt", "2", "Purchase Order #", "PO-1", "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.")]
        [InlineData("Goods Receipt", "2", "Part # / Serial # Change #", "S-1", "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.")]
        [InlineData("Goods Receipt", "2", "Repair Receipt", "R-1", null)]
        [InlineData("--Select--", "2", "Eng. Doc #", "E-1", null)]
        [InlineData("Engineering Service Request", "2", "Engineering Service Request #", "ESR-1", null)]
        [InlineData("Aircraft Maintenance Exe. Ref.", "2", "Aircraft Maintenance Exe. Ref. #", "AM-1", null, "7", "2;Aircraft Maintenance Exe. Ref. #;AM-1;flight log")]
        [InlineData("Aircraft Maintenance Exe. Ref.", "2", "Aircraft Maintenance Exe. Ref. #", "AM-2", "Unable to process. Modification of values is disallowed.", "7", "2;Aircraft Maintenance Exe. Ref. #;AM-1;flight log")]
        public void ValidateBasdocattach_AcceptsOnlyAComponentWithOneOfItsRefDocTypes(string component, string ou, string refDocType, string refDocNo, string error, string uniqId = "", string keycodeParam = "")
        {
            ValidateDocAttach validate = new ValidateDocAttach();

            // The fifth argument is empty and the action is Replace in every case.
            bool valid = validate.ValidateBasdocattach(component, ou, refDocType, refDocNo, "", "Replace", uniqId, keycodeParam);

            // A valid row leaves ErrorMessage null, so both asserts hold only when the result and
            // the message agree.
            Assert.Equal(error == null, valid);
            Assert.Equal(error, validate.ErrorMessage);
        }

        [Fact]
        public void Lookups_FindTheCodeOfANameInAnyCase_OrAnEmptyCode()
        {
            List<BusinessComp> components = new List<BusinessComp> { new BusinessComp { sBCName = "--Select--", sBCCode = "" }, new BusinessComp { sBCName = "Goods Receipt", sBCCode = "GR" } };
            List<RefDocType> refDocTypes = new List<RefDocType> { new RefDocType { sRDTNo = "Purchase Order #", sRDTCode = "PONO" } };
            List<FileExistsAction> actions = new List<FileExistsAction> { new FileExistsAction { sFAEAction = "Replace", sFAEActionCode = "RPL" } };

            // Matching ignores case, so goods RECEIPT finds GR.
            Assert.Equal("GR", components.GetBpcCode("goods RECEIPT"));
            Assert.Equal("PONO", refDocTypes.GetRefDocCode("purchase order #"));
            Assert.Equal("RPL", actions.GetActionCode("REPLACE"));
            // A name with no match gives an empty code rather than null or an exception.
            Assert.Equal("", components.GetBpcCode("Purchase Order"));
            Assert.Equal("", refDocTypes.GetRefDocCode("Eng. Doc #"));
            Assert.Equal("", actions.GetActionCode("Keep"));
        }
    }
}
