// Stands in for the Crittercism (Apteligent) crash-reporting SDK for Unity. The project calls none
// of it directly and imports no Crittercism namespace: breadcrumbs, transactions and handled
// exceptions go through its own ISGCrittercismService (SGCrittercismService), so nothing is declared here.
