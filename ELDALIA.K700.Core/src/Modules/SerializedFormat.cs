/*
 * Lists two serialization formats to choose between: binary or document.
 */
using System.Xml.Serialization;

namespace ELDALIA.K700.Core.Modules {
    public enum SerializedFormat {
        Binary,
        Document
    }
}
