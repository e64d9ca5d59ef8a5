// Namespaces that the wizard files import without using anything from them
// (the program's other parts define no types in them).
namespace K700Exception { }
namespace ELDALIA.K700.UI.Reports { }
namespace ELDALIA.K700.UI.F500ReportFileRanking { }
namespace ELDALIA.K700.UI.OTA { }
namespace ELDALIA.K700.UI.Plugins { }
namespace ELDALIA.K700.Logging { }
namespace DLAFileUploadService { }
namespace mailstationAssistant { }
namespace K700.Core.MeterInterface { }
