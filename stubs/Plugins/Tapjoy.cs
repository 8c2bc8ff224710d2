// Stands in for the Tapjoy offer-wall SDK for Unity. The project calls none of it and imports no
// Tapjoy namespace (ISGTapjoyService is its own interface, with no implementation in the code),
// so nothing is declared here.
