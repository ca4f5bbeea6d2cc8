using MqCenCore;
using System.Collections.Generic;

namespace RecordImporter
{
    /// <summary>
    /// Turns entities of an outside source (S), read a page (U) at a time, into census entities
    /// (T) for ImportProcess.
    /// </summary>
    public interface IExternalEntityConverter<S, T, U>
    {
        int PageSize { get; set; }
        FieldValueCollection AdditionalFieldValues { get; set; }
        bool BeforeStartImport(ImportProcess<S, T, U> importProcess);
        /// <summary>The entities of the current page; false when there is none to import.</summary>
        bool GetPageToImport(object pageSource, ref U page, ref IList<S> nextPageToImport);
        bool ValidateAdd(S sourceObj, ImportProcess<S, T, U> importProcess);
        T ImportOne(S sourceObj, ImportProcess<S, T, U> importProcess);
        bool FillSpecificData(S sourceObj, T targetObject);
        string GetCommonID(S sourceEntity);
        string GetCommonID(T targetEntity);
        int GetExternalIDField();
        /// <summary>Moves to the next page; false when there is none.</summary>
        bool AfterPageImport(object pageSource, ref U page);
    }

    /// <summary>Carries out a change of an imported entity in the outside source.</summary>
    public interface IExternalEntityActionExecuter
    {
        bool UpdateOU(string deviceId, string newOU, ImportRule rule);
    }

    public partial class AssetConverter<S, U>
    {
        private VNProject _projectAssets;
        protected VNProject _project;
    }

    public partial class ImportProcess<S, T, U>
    {
        private VNProject _importToProject;
    }

    public partial class GoogleAssetImporter
    {
        private VNProject _assetProject;
    }
}
