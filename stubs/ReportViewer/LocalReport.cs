// Stand-in for Microsoft.Reporting.WinForms.LocalReport and its data-source and subreport types,
// with only the members TelriVex's CustomerRdlc uses. It does not lay out or print a report: it
// reads the embedded report definition (RDL), checks that it and each subreport it names exist
// and that every data set it declares is given a data source, raises SubreportProcessing for
// each row as the real viewer does, and hands the rows, subreport rows included, to the viewer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        /// <summary>
        /// A DataTable, a BindingSource or any list of objects whose properties are the fields.
        /// </summary>
        public object Value { get; set; }
    }

    public class ReportParameterInfo
    {
        public string Name { get; set; }
        public IList<string> Values { get; set; }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class SubreportProcessingEventArgs : EventArgs
    {
        public string ReportPath { get; internal set; }
        public IList<ReportParameterInfo> Parameters { get; internal set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
    }

    public class LocalReport
    {
        private string _reportEmbeddedResource;
        private Assembly _resourceAssembly;

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();
        public bool EnableExternalImages { get; set; }
        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>
        /// The report definition is looked up in the assembly that sets this name, and its
        /// subreports beside it: "TelriVex.CustomerReport.rdlc" finds "EventsList" as
        /// "TelriVex.EventsList.rdlc".
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return _reportEmbeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _reportEmbeddedResource = value;
                _resourceAssembly = Assembly.GetCallingAssembly();
            }
        }

        /// <summary>
        /// The report's rows: column "Report" names the report a row belongs to, the others are
        /// the data set fields. Each main row is followed by the rows its subreports got.
        /// Throws InvalidOperationException for a missing definition or data source.
        /// </summary>
        internal DataTable Process()
        {
            var table = new DataTable();
            table.Columns.Add("Report");
            XElement report = LoadDefinition(_reportEmbeddedResource);
            string reportName = Path.GetFileNameWithoutExtension(_reportEmbeddedResource);
            reportName = reportName.Substring(reportName.LastIndexOf('.') + 1);
            XNamespace ns = report.Name.Namespace;
            var subreports = report.Descendants(ns + "Subreport").ToList();
            foreach (XElement dataSet in report.Descendants(ns + "DataSet"))
            {
                foreach (Dictionary<string, object> row in GetRows(dataSet, DataSources))
                {
                    AddRow(table, reportName, row);
                    foreach (XElement subreport in subreports)
                    {
                        ProcessSubreport(table, subreport, row);
                    }
                }
            }
            return table;
        }

        private void ProcessSubreport(DataTable table, XElement subreport, Dictionary<string, object> row)
        {
            XNamespace ns = subreport.Name.Namespace;
            string reportName = (string)subreport.Element(ns + "ReportName");
            string mainName = Path.GetFileNameWithoutExtension(_reportEmbeddedResource);
            string resource = mainName.Substring(0, mainName.LastIndexOf('.') + 1) + reportName + Path.GetExtension(_reportEmbeddedResource);
            XElement definition = LoadDefinition(resource);
            XNamespace subNs = definition.Name.Namespace;

            // The subreport's parameters, in the order it declares them, with the values the main
            // report passes: "=Fields!Id.Value" takes the row's Id, any other text is taken as it is.
            var passed = subreport.Descendants(ns + "Parameter").ToDictionary(p => (string)p.Attribute("Name"), p => (string)p.Element(ns + "Value"));
            var parameters = new List<ReportParameterInfo>();
            foreach (XElement parameter in definition.Descendants(subNs + "ReportParameter"))
            {
                string name = (string)parameter.Attribute("Name");
                string value;
                passed.TryGetValue(name, out value);
                if (value != null && value.StartsWith("=Fields!") && value.EndsWith(".Value"))
                {
                    object field;
                    row.TryGetValue(value.Substring(8, value.Length - 14), out field);
                    value = Convert.ToString(field);
                }
                parameters.Add(new ReportParameterInfo { Name = name, Values = new List<string> { value } });
            }

            var e = new SubreportProcessingEventArgs { ReportPath = reportName, Parameters = parameters };
            SubreportProcessing?.Invoke(this, e);
            foreach (XElement dataSet in definition.Descendants(subNs + "DataSet"))
            {
                foreach (Dictionary<string, object> subRow in GetRows(dataSet, e.DataSources))
                {
                    AddRow(table, reportName, subRow);
                }
            }
        }

        private XElement LoadDefinition(string resource)
        {
            Stream stream = resource == null ? null : _resourceAssembly.GetManifestResourceStream(resource);
            if (stream == null)
            {
                throw new InvalidOperationException(string.Format("The report definition '{0}' has not been specified", resource));
            }
            using (stream)
            {
                return XDocument.Load(stream).Root;
            }
        }

        /// <summary>
        /// The rows of the data source named like the data set, each as its fields' values.
        /// </summary>
        private static IEnumerable<Dictionary<string, object>> GetRows(XElement dataSet, IEnumerable<ReportDataSource> dataSources)
        {
            XNamespace ns = dataSet.Name.Namespace;
            string name = (string)dataSet.Attribute("Name");
            ReportDataSource source = dataSources.FirstOrDefault(d => d.Name == name);
            if (source == null)
            {
                throw new InvalidOperationException(string.Format("A data source instance has not been supplied for the data source '{0}'.", name));
            }
            var fields = dataSet.Descendants(ns + "Field").Select(f => (string)f.Element(ns + "DataField")).ToList();
            object value = source.Value;
            if (value is DataTable)
            {
                value = ((DataTable)value).DefaultView;
            }
            IEnumerable items = value as IEnumerable ?? (value == null ? new object[0] : new[] { value });
            foreach (object item in items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                yield return fields.ToDictionary(f => f, f => properties[f]?.GetValue(item));
            }
        }

        private static void AddRow(DataTable table, string report, Dictionary<string, object> fields)
        {
            DataRow row = table.NewRow();
            row["Report"] = report;
            foreach (var field in fields)
            {
                if (!table.Columns.Contains(field.Key))
                {
                    table.Columns.Add(field.Key);
                }
                row[field.Key] = Convert.ToString(field.Value);
            }
            table.Rows.Add(row);
        }
    }
}
