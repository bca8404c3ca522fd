-- Example rows: company 1 with the certificate given as -v cert=<file.p12> (password "clave"), its CAE
-- range for e-tickets (101), one UI value and one pending e-ticket whose RUC is still 0.
DELETE FROM FEFactura WHERE EmpresaId = 1;
DELETE FROM CAE WHERE EmpresaId = 1;
DELETE FROM Empresa WHERE EmpresaId = 1;
INSERT INTO Empresa VALUES (1, 210000000012, :'cert', 'clave');
INSERT INTO CAE VALUES (1, 101, 90110000001, 'A', 1, 1000, '2020-01-01', '2099-12-31');
INSERT INTO ValorUI VALUES ('2025-01-01', 6.1) ON CONFLICT DO NOTHING;
INSERT INTO FEFactura (EmpresaId, FEFechaAlta, FECabId, FEFacturaEsExterna, FECabEstadoFactura, FEIDDocTipoCFE, FEEMIRUCEmisor,
   FETOTTpoMoneda, FETOTTpoCambio, FEIDDocFchEmis, FETOTMntNetoIVATasaBasica, FETOTMntTotal, FETOTMntPagar)
   VALUES (1, '2025-06-01', 1, 0, 'PS', 101, 0, 'UYU', 1, '2025-06-01', 1000, 1220, 1220);
