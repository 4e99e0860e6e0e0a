/*
 * Wraps Revit parameter reads, writes and family associations so that most failures come back as
 * null, false or nothing instead of exceptions. Element parameters are found by built-in id or by
 * name, and the name lookup can fall back from an instance to its type through ElementInfoUtils.
 * Writes go either through Parameter.Set after a read-only check, or through FamilyManager.Set for
 * family parameters found by name. The SetParameterValue overloads that take an element or a
 * family manager only locate the parameter, return false when it is missing, and otherwise
 * delegate to the lower Set helpers.
 */
using Autodesk.Revit.DB;

namespace DraneZo.QualeRia.Utilities
{
    /// <summary>
    /// Parameter Utilities
    /// </summary>
    public static class ParameterUtilsAc
    {
        /// <summary>
        /// GetParameterGroupForgeId
        /// </summary>
        public static Autodesk.Revit.DB.ForgeTypeId GetParameterGroupForgeId(Definition definition)
        {
            try
            {
                // Revit reports the parameter's group as a ForgeTypeId. A null result or any
                // exception falls back to a newly constructed ForgeTypeId, so callers never
                // receive null.
                var result = definition.GetGroupTypeId();
                if (result != null)
                {
                    return result;
                }
            }
            catch (System.Exception)
            {
            }
            return new ForgeTypeId();
        }

        #region Get Parameters

        /// <summary>
        /// GetParameter
        /// </summary>
        public static Parameter GetParameter(Element element, BuiltInParameter oBuiltInParameter)
        {
            Parameter param = null;
            try
            {
                if (element != null)
                {
                    // get_Parameter gives null when the element has no such built-in parameter; a
                    // null element or an exception also gives null.
                    param = element.get_Parameter(oBuiltInParameter);
                }
            }
            catch
            {
            }
            return param;
        }

        /// <summary>
        /// GetParameter
        /// </summary>
        public static FamilyParameter GetParameter(FamilyManager familyManager, string name)
        {
            FamilyParameter parameter = null;
            try
            {
                // A null manager or any exception during the lookup yields null.
                parameter = familyManager.get_Parameter(name);
            }
            catch
            {
            }
            return parameter;
        }

        #region Get Parameter LookUP

        /// <summary>
        /// GetParameter
        /// </summary>
        public static Parameter GetParameter(Element element, string parameterName)
        {
            if (element != null)
            {
                // There is no try here, so exceptions from LookupParameter reach the caller; the
                // parameter is matched by name.
                return element.LookupParameter(parameterName);
            }

            return null;
        }

        /// <summary>
        /// GetParameter_InstanceOrType
        /// </summary>
        public static Parameter GetParameter_InstanceOrType(this Element element, string parameterName)
        {
            bool isType = false;
            // The type flag is discarded; use the ref overload when the caller needs to know where
            // the parameter was found.
            return GetParameter_InstanceOrType(element, parameterName, ref isType);
        }

        /// <summary>
        /// GetParameter_InstanceOrType
        /// </summary>
        public static Parameter GetParameter_InstanceOrType(Element element, string parameterName, ref bool isType)
        {
            try
            {
                // The instance is searched first, so a name present on both the instance and the
                // type returns the instance parameter with isType false.
                Parameter parameter = GetParameter(element, parameterName);
                if (parameter != null)
                {
                    isType = false;
                    return parameter;
                }
                else
                {
                    // The element's type is searched only when the instance lacks the name; a
                    // match there sets isType to true.
                    Element elementType = ElementInfoUtils.GetObjectTypeAsElement(element);
                    if (elementType != null)
                    {
                        parameter = GetParameter(elementType, parameterName);
                        if (parameter != null)
                        {
                            isType = true;
                            return parameter;
                        }
                    }
                }
            }
            catch
            {
            }
            // isType keeps the value the caller passed when nothing is found or a lookup throws.
            return null;
        }

        #endregion Get Parameter LookUP

        #endregion Get Parameters

        #region Set Parameters Value

        #region FormalyClases.Parameter

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(Element element, BuiltInParameter builtInParameter, string value)
        {
            // element must be non-null, because get_Parameter runs outside any try; a missing
            // parameter returns false without writing.
            Parameter parameter = element.get_Parameter(builtInParameter);
            if (parameter != null)
            {
                // Delegating keeps the read-only check and the exception handling in one place for
                // each value type.
                return ParameterUtilsAc.SetParameterValue(parameter, value);
            }
            return false;
        }

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(Element element, BuiltInParameter builtInParameter, int value)
        {
            // Same shape as the string overload; only the value type passed to Parameter.Set
            // differs.
            Parameter parameter = element.get_Parameter(builtInParameter);
            if (parameter != null)
            {
                return ParameterUtilsAc.SetParameterValue(parameter, value);
            }
            return false;
        }

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(Element element, BuiltInParameter builtInParameter, double value)
        {
            Parameter parameter = element.get_Parameter(builtInParameter);
            if (parameter != null)
            {
                return ParameterUtilsAc.SetParameterValue(parameter, value);
            }
            return false;
        }

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(Element element, BuiltInParameter builtInParameter, ElementId value)
        {
            Parameter parameter = element.get_Parameter(builtInParameter);
            if (parameter != null)
            {
                return ParameterUtilsAc.SetParameterValue(parameter, value);
            }
            return false;
        }

        #endregion FormalyClases.Parameter

        #region FamilyManager.FamilyParameter

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(FamilyManager familyManager, string parameterName, string value)
        {
            // The family parameter is found through the guarded GetParameter, so an unknown name
            // or a null manager gives false.
            FamilyParameter parameter = GetParameter(familyManager, parameterName);
            if (parameter != null)
            {
                // Family parameters are written through FamilyManager.Set, not Parameter.Set, so
                // no read-only check applies.
                return ParameterUtilsAc.Set(familyManager, parameter, value);
            }
            return false;
        }

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(FamilyManager familyManager, string parameterName, double value)
        {
            // Same lookup as the string variant, followed by a double write through Set.
            FamilyParameter parameter = GetParameter(familyManager, parameterName);
            if (parameter != null)
            {
                return ParameterUtilsAc.Set(familyManager, parameter, value);
            }
            return false;
        }

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(FamilyManager familyManager, string parameterName, object value)
        {
            // Only double, int and string are handled. An int is set as it is on an integer
            // parameter (such as Yes/No) and widened on any other, so 3 becomes 3.0; any other
            // type returns false without touching the parameter.
            if (value is double)
            {
                return ParameterUtilsAc.SetParameterValue(familyManager, parameterName, (double)value);
            }
            else if (value is int)
            {
                FamilyParameter parameter = GetParameter(familyManager, parameterName);
                if (parameter == null)
                {
                    return false;
                }
                if (parameter.StorageType == StorageType.Integer)
                {
                    return ParameterUtilsAc.Set(familyManager, parameter, (int)value);
                }
                return ParameterUtilsAc.Set(familyManager, parameter, (double)((int)value));
            }
            else if (value is string)
            {
                return ParameterUtilsAc.SetParameterValue(familyManager, parameterName, (string)value);
            }
            // Any other type, including null, ends here.
            return false;
        }

        #endregion FamilyManager.FamilyParameter

        #region Set

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(Parameter p, string value)
        {
            try
            {
                // A read-only parameter returns false without calling Set. Otherwise the result is
                // Parameter.Set's own return value, and any exception, including one from a null
                // p, becomes false.
                if (!p.IsReadOnly)
                {
                    return p.Set(value);
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(Parameter p, int value)
        {
            // Same contract as the string overload: read-only or failure gives false.
            try
            {
                if (!p.IsReadOnly)
                {
                    return p.Set(value);
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(Parameter p, double value)
        {
            try
            {
                if (!p.IsReadOnly)
                {
                    return p.Set(value);
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// SetParameterValue
        /// </summary>
        public static bool SetParameterValue(Parameter p, ElementId value)
        {
            // Same read-only check and exception handling as the other Parameter overloads.
            try
            {
                if (!p.IsReadOnly)
                {
                    return p.Set(value);
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Set
        /// </summary>
        public static bool Set(Autodesk.Revit.DB.FamilyManager familyManager, Autodesk.Revit.DB.FamilyParameter parameter, string value)
        {
            // FamilyManager.Set returns nothing, so success only means no exception was thrown.
            bool success = true;
            try
            {
                familyManager.Set(parameter, value);
            }
            catch
            {
                // A null familyManager also ends up here.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Set
        /// </summary>
        public static bool Set(Autodesk.Revit.DB.FamilyManager familyManager, Autodesk.Revit.DB.FamilyParameter parameter, double value)
        {
            bool success = true;
            try
            {
                familyManager.Set(parameter, value);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Set
        /// </summary>
        public static bool Set(Autodesk.Revit.DB.FamilyManager familyManager, Autodesk.Revit.DB.FamilyParameter parameter, int value)
        {
            bool success = true;
            try
            {
                familyManager.Set(parameter, value);
            }
            catch
            {
                success = false;
            }
            return success;
        }

        #endregion Set

        #endregion Set Parameters Value

        #region AssociateFamilyParameter

        /// <summary>
        /// AssociateFamilyParameter
        /// </summary>
        public static void AssociateFamilyParameter(FamilyManager familyManager, string familyParamName,
            Element element, BuiltInParameter elementParamName)
        {
            // Looks up the element's built-in parameter; if it is missing, the call ends silently.
            Parameter param = ParameterUtilsAc.GetParameter(element, elementParamName);
            if (param != null)
            {
                AssociateFamilyParameter(familyManager, familyParamName, param);
            }
        }

        /// <summary>
        /// AssociateFamilyParameter
        /// </summary>
        public static void AssociateFamilyParameter(FamilyManager familyManager, string familyParamName,
            Element element, string elementParamName)
        {
            // Same as the built-in variant, but matches the element parameter by name through
            // LookupParameter.
            Parameter param = ParameterUtilsAc.GetParameter(element, elementParamName);
            if (param != null)
            {
                AssociateFamilyParameter(familyManager, familyParamName, param);
            }
        }

        /// <summary>
        /// AssociateFamilyParameter
        /// </summary>
        public static void AssociateFamilyParameter(FamilyManager familyManager, string familyParamName, Parameter elementParam)
        {
            // Both the family parameter, found by name, and the element parameter must exist;
            // otherwise nothing happens.
            FamilyParameter famParam = Utilities.ParameterUtilsAc.GetParameter(familyManager, familyParamName);
            if (famParam != null && elementParam != null)
            {
                try
                {
                    // Any exception from the association is swallowed, and the outcome is not
                    // reported to the caller.
                    familyManager.AssociateElementParameterToFamilyParameter(elementParam, famParam);
                }
                catch
                {
                }
            }
        }

        #endregion AssociateFamilyParameter
    }
}
