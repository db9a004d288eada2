/*
 * Checks the values chosen for a document before it is processed. An org unit must be given, and a
 * business component or a ref doc type must be chosen. A ref doc number must come with a ref doc
 * type, and a chosen ref doc type must belong to the chosen business component. For an entry with
 * a non-empty UniqId, it also checks that the key values still match those packed into
 * Keycodeparam. The first failed check stores its message in ErrorMessage and returns false;
 * passing every check returns true.
 */
using System;
namespace BulkUploader
{
    class ValidateDocAttach
    {
        /// <summary>
        /// Holds the message of the last failed check. It is never cleared, so after a call that
        /// returns true it may still hold an earlier failure; read it only after a false result.
        /// </summary>
        string _ErrorMessage;
        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure. BusCompName and Refdoctype must
        /// be non-null, since they are trimmed before any null test. Keycodeparam must be non-null
        /// whenever both are chosen, because it is split at that point.
        /// </summary>
        public bool ValidateBasdocattach(string BusCompName, string OU, string Refdoctype, string RefdocNo, string keycode, string ActionFileExists, string UniqId, string Keycodeparam)
        {
            // These are working copies. RefType and BG are lowercased for the type-to-component
            // rules, while the original parameters keep their case for the key comparison further
            // down.
            string BG = BusCompName;
            string RefType = Refdoctype;
                        
             // Only null or empty fails here; a whitespace-only OU passes.
             if (string.IsNullOrEmpty(OU))
            {
                _ErrorMessage = "Unable to process. Please select a value for 'Org. Unit Name' to proceed.";
                return false;
            }

            // Fails only when both values are '--Select--', compared trimmed and
            // case-insensitively. If just one of the two is chosen, validation continues, but the
            // rules below are skipped because they need both.
            if (string.Compare(BusCompName.Trim(), "--Select--", true) == 0 && string.Compare(Refdoctype.Trim(), "--Select--", true) == 0)
                {
                    _ErrorMessage = "Unable to process. Please select a value for 'Business Component Name' to proceed.";
                    return false;
                }

             // A chosen ref doc type needs a non-empty RefdocNo; without a ref doc type, the
             // number is not checked at all.
             if (string.Compare(Refdoctype.Trim(), "--Select--", true) != 0 && string.IsNullOrEmpty(RefdocNo))
                {
                    _ErrorMessage = "Unable to process. Please enter Ref. Doc # to proceed.";
                    return false;
                }


             // Each rule below reads: if the ref doc type is X, the component must be one of the
             // listed ones. A ref doc type that matches no rule is accepted with any component.
             // Matching is exact on the lowercased but untrimmed strings, so the text must equal
             // the listed value character for character.
             if (string.Compare(Refdoctype.Trim(), "--Select--", true) != 0 && string.Compare(BusCompName.Trim(), "--Select--", true) != 0)
                {
                    RefType = RefType.ToLower();
                    BG = BG.ToLower();
                    // Some ref types allow more than one component. 'component work #' passes with
                    // either 'component work order' or 'component work reporting' and fails with
                    // anything else.
                    if (RefType == "component work #" && BG != "component work order" && BG != "component work reporting")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;   
                    }
                    if (RefType == "sale quotation #" && BG != "service sale quote")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "aircraft maintenance exe. ref. #" && BG != "aircraft maintenance exe. ref.")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "eng. doc #" && BG != "engineering document")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    // Example: with BG 'goods inward', 'goods receipt #' passes here, but 'repair
                    // receipt' fails at the next rule, which allows only 'goods receipt'.
                    if (RefType == "goods receipt #" && BG != "goods receipt" && BG != "goods inward")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "repair receipt" && BG != "goods receipt")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "maintenance change request #" && BG != "maintenance change request")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "purchase order #" && BG != "purchase order")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "supplier order based invoice #" && BG != "supplier order based invoice")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "supplier direct invoice #" && BG != "supplier direct invoice")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    // A ref type's component need not echo its text: 'short term esc. ref #'
                    // belongs to 'central planning'.
                    if (RefType == "short term esc. ref #" && BG != "central planning")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "engineering service request #" && BG != "engineering service request")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "engineering advice note #" && BG != "engineering advice note")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "build kit #" || RefType == "build kit #")
                    {
                        if (BG != "kit management")
                        {
                            _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                            return false;
                        }
                    }
                    // Several ref types share one component, and any of these three requires
                    // 'stock maintenance'.
                    if (RefType == "opening balance #" || RefType == "stock correction #" || RefType == "part # / serial # change #")
                    {
                        if (BG != "stock maintenance")
                        {
                            _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                            return false;
                        }
                    }
                    if (RefType == "material request #" && BG != "material request")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    // 'inter warehouse transfer #' requires 'stock transfer', whereas 'stock
                    // transfer receipt #' below requires 'stock receipt'.
                    if (RefType == "inter warehouse transfer #" && BG != "stock transfer")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    // Shipping notes count as stock issues: both 'stock issue #' and 'shipping
                    // note #' require the 'stock issue' component.
                    if (RefType == "stock issue #" || RefType == "shipping note #")
                    {
                        if (BG != "stock issue")
                        {
                            _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                            return false;
                        }
                    }
                    // 'material loss #' is grouped with the receipt types and requires 'stock
                    // receipt'.
                    if (RefType == "stock transfer receipt #" || RefType == "unplanned receipt #" || RefType == "material loss #")
                    {
                        if (BG != "stock receipt")
                        {
                            _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                            return false;
                        }
                    }
                    if (RefType == "stock status conversion #" && BG != "stock status conversion")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    // Both counting ref types share the one 'physical inventory & cycle count'
                    // component, and the ampersand must match exactly.
                    if (RefType == "physical inventory #" || RefType == "cycle count #")
                    {
                        if (BG != "physical inventory & cycle count")
                        {
                            _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                            return false;
                        }
                    }
                    // 'quotation #' belongs to 'rfq' together with 'rfq #'. So 'quotation #'
                    // chosen with 'service sale quote' fails here, while 'sale quotation #' is
                    // checked against 'service sale quote' above.
                    if (RefType == "rfq #" || RefType == "quotation #")
                    {
                        if (BG != "rfq")
                        {
                            _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                            return false;
                        }
                    }
                    if (RefType == "purchase requisition #" && BG != "purchase requisition")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "blanket purchase order #" && BG != "blanket purchase order")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "release slip #" && BG != "release slip")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "advance shipping note #" && BG != "advance shipping note")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "loan order #" && BG != "loan order")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "rental order #" && BG != "rental order")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "loan / rental receipt #" && BG != "loan / rental receipt")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    // All three warranty ref types, including aircraft and part warranties,
                    // require 'component warranty'.
                    if (RefType == "aircraft warranty #" || RefType == "part warranty #" || RefType == "component warranty #")
                    {
                        if (BG != "component warranty")
                        {
                            _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                            return false;
                        }
                    }
                    if (RefType == "claim" && BG != "claim")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "facility object" && BG != "facility management")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    // These four ref types map to 'part administration'. 'part pricelist #' is a
                    // different value with its own rule below.
                    if (RefType == "part #" || RefType == "service #" || RefType == "new part / att. change request #" || RefType == "part data change #")
                    {
                        if (BG != "part administration")
                        {
                            _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                            return false;
                        }
                    }
                    if (RefType == "buyer group" && BG != "buyer group")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "supplier #" && BG != "supplier")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    // 'warehouse #' belongs to 'storage administration', not to a component of the
                    // same name.
                    if (RefType == "warehouse #" && BG != "storage administration")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "taxes charges and discounts #" && BG != "taxes charges and discounts")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "pay term #" && BG != "pay term")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "attribute" && BG != "attribute definition")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    // 'contract #' maps to 'sale contract - services' and 'customer order #' maps
                    // to 'service sale billing', so neither matches a component of the same name.
                    if (RefType == "contract #" && BG != "sale contract - services")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "customer order #" && BG != "service sale billing")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "part pricelist #" && BG != "part pricelist")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "service pricelist #" && BG != "service pricelist")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "shop work order#" && BG != "shop work order")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    if (RefType == "pack slip #" && BG != "pack slip")
                    {
                        _ErrorMessage = "Unable to process. Please select valid 'Ref Doc. Type' for the selected 'Business Component Name'.";
                        return false;
                    }
                    // Keycodeparam holds ';'-separated fields read by position: field 0 is
                    // compared with OU, 1 with Refdoctype, 2 with RefdocNo and 3 with the business
                    // component. It is split even when UniqId is empty.
                    string[] KeycodeValues = Keycodeparam.Split(';');

                    // A non-empty UniqId marks an existing entry whose key values may not change.
                    // UniqId must be non-null, and Keycodeparam must then have at least four
                    // fields, or the indexing throws IndexOutOfRangeException.
                    if (UniqId.Length > 0)
                    {
                        // An entry stored under 'flight log' is checked against the component
                        // 'aircraft maintenance exe. ref.' rather than its stored name, so it
                        // passes only when edited under that component.
                        if (KeycodeValues[3] == "flight log")
                        {
                            if (BG != "aircraft maintenance exe. ref." || KeycodeValues[0] != OU || KeycodeValues[1] != Refdoctype || KeycodeValues[2] != RefdocNo)
                            {
                                _ErrorMessage = "Unable to process. Modification of values is disallowed.";
                                return false;
                            }
                        }
                        else
                        {
                            // Here every comparison is exact and case-sensitive on the original,
                            // untrimmed values, unlike the lowercased rules above. For example,
                            // 'ou1' against a stored 'OU1' counts as a modification.
                            if (KeycodeValues[3] != BusCompName || KeycodeValues[0] != OU || KeycodeValues[1] != Refdoctype || KeycodeValues[2] != RefdocNo)
                            {
                                _ErrorMessage = "Unable to process. Modification of values is disallowed.";
                                return false;
                            }
                        }
                    }

                }

            // Reached when no check failed. This includes every case where only one of component
            // and ref doc type was chosen, since the rules and the key check need both.
            return true;
        }

    }
}
