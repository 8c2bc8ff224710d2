// Stands in for the Teak SDK for Unity. The project calls none of it (HSTeakController only
// listens for the login broadcast) and imports no Teak namespace, so nothing is declared here.
