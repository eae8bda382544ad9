using System.Collections.Generic;
using System.Linq;
using IXVIVEL.Common.DataTypes;
using IXVIVEL.XidML.Parameters;
using IXVIVEL.XdefML;

namespace IXVIVEL.XidML.Utilities
{
    internal partial class XidmlInstantiator
    {
        /// <summary>
        /// Adds one parameter to the file for each vendor name of the definition and references it
        /// from the xidml component under that vendor name. A definition without its own Number in
        /// a repeated owner occurs once per owner instance: the n-th instance takes the n-th of the
        /// names the parameter's own naming strategy gives, as ResolveParameterVendorNames lists them.
        /// </summary>
        private void BuildParameter(IParameters xidmlComponent, IParameterBase parameterDefinition, bool isOccurrences,
            int? number, int? parentIndex, IHasParameterDefinitions xdefmlParametersContainer, string parentName,
            ParameterDirection? orientation)
        {
            var vendorNames = _xdefMLServices.GenerateVendorNames(parameterDefinition.VendorName, parameterDefinition.Number, number).ToList();
            if (isOccurrences && (number ?? 1) > 1 && !parameterDefinition.Number.HasValue)
            {
                var ownerName = (xdefmlParametersContainer as IXVIVEL.XdefML.IChannel)?.VendorName;
                var instance = ownerName == null ? parentIndex ?? 0 : ((parentIndex ?? 0) - (ownerName.StartIndex ?? 0)) / (ownerName.Increment ?? 1);
                vendorNames = new List<string> { vendorNames[System.Math.Min(instance, vendorNames.Count - 1)] };
            }

            var count = parentIndex ?? 0;
            foreach (var vendorName in vendorNames)
            {
                // When every candidate name is taken, the file makes "My" plus the vendor name unique.
                var name = GenerateParameterName(_xidmlDoc.ParameterExists, parentName, parameterDefinition.ExampleName, vendorName, count++);
                var parameter = ((XidMLFile)_xidmlDoc).CreateAndAddParameter(string.IsNullOrEmpty(name) ? "My" + vendorName : name, true);
                if (orientation.HasValue)
                {
                    parameter.Orientation = orientation;
                }
                GenerateParameterValues(parameter, parameterDefinition);
                xidmlComponent.AddParameterReference(parameter, vendorName);
            }
        }

        /// <summary>
        /// Copies the default values of the definition onto the parameter, and makes each
        /// sub-parameter a child parameter at its location offset.
        /// </summary>
        private void GenerateParameterValues(IXVIVEL.XidML.IParameter xidmlParameter, IParameterBase parameterDefinition)
        {
            if (parameterDefinition.DataFormat != null)
                xidmlParameter.DataFormatAsString = parameterDefinition.DataFormat.Value.Default;
            if (parameterDefinition.SizeInBits != null)
                xidmlParameter.SizeInBitsAsString = parameterDefinition.SizeInBits.Value.Default;
            if (parameterDefinition.RangeMaximum != null)
                xidmlParameter.RangeMaximumAsString = parameterDefinition.RangeMaximum.Value.Default;
            if (parameterDefinition.RangeMinimum != null)
                xidmlParameter.RangeMinimumAsString = parameterDefinition.RangeMinimum.Value.Default;
            if (parameterDefinition.Descriptions.Any())
                xidmlParameter.AddDocumentation().LongDescription = parameterDefinition.Descriptions.First().Content;

            var count = 0;
            foreach (var subParameter in parameterDefinition.SubParameters)
            {
                var vendorName = subParameter.VendorName == null ? string.Empty : _xdefMLServices.GenerateVendorNames(subParameter.VendorName, null, null).First();
                var name = GenerateParameterName(_xidmlDoc.ParameterExists, xidmlParameter.Name, subParameter.ExampleName, vendorName, ++count);
                GenerateParameterValues(xidmlParameter.CreateAddChildParameter(name, subParameter.LocationOffset), subParameter);
            }
        }

        /// <summary>
        /// Adds each setting with its default value. Settings of nested groups are added to the
        /// same settings, as xidml settings are not grouped.
        /// </summary>
        private void GenerateSettings<T>(ISettings xidmlSettings, ISettingsCollection<T> xdefmlSettings) where T : ISettingBase
        {
            foreach (var setting in xdefmlSettings)
            {
                xidmlSettings.AddSetting(setting.Name, setting.Value.Default);
            }

            foreach (var settingsGroup in xdefmlSettings.SettingCollections)
            {
                GenerateSettings(xidmlSettings, settingsGroup);
            }
        }

        /// <summary>
        /// Links and packages are added under unique names, as channel definitions of one type
        /// give the same name.
        /// </summary>
        private void GenerateLink(IXVIVEL.XdefML.IChannel xdefmlChannel)
        {
            ((XidMLFile)_xidmlDoc).AddLink(InstantiateLink(xdefmlChannel), true);
        }

        private void GenerateGenericPackage(IXVIVEL.XdefML.IChannel xdefmlChannel)
        {
            ((XidMLFile)_xidmlDoc).AddPackage(InstantiateGenericPackage(xdefmlChannel.GenericPackageDefinition), true);
        }
    }
}
