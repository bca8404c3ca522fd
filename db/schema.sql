-- Schema of the CFE tables (PostgreSQL). Loaded with: psql -v xsddir=<folder of xsd/, ending with />/ -f db/schema.sql
DROP TABLE IF EXISTS FEFactura;
CREATE TABLE FEFactura (
   FEFacturaEsExterna smallint,
   FECabEstadoFactura char(2),
   FECabId bigint NOT NULL,
   FEFechaAlta date NOT NULL,
   EmpresaId bigint NOT NULL,
   FEQRImageType varchar(20),
   FEQRImageName varchar(128),
   FECabAptaResumen smallint,
   FECabSuperaTope smallint,
   FEIDDocTipoCFE smallint,
   FEEMIRUCEmisor bigint,
   FEError varchar(2048),
   FECabFechaResumen date,
   FEIDDocSerie varchar(2),
   FEIDDocNro integer,
   FECAENA bigint,
   FECAEDnro integer,
   FECAEHnro integer,
   FECAEFA date,
   FECAEFVD date,
   FECabTmstFirma timestamp(3),
   FEEstadoEntreEmpresas char(2),
   FERECDocRecep varchar(20),
   FECorreoReceptor varchar(100),
   FETOTMntNetoIVAOtra numeric(17,2),
   FETOTMntNetoIVATasaBasica numeric(17,2),
   FETOTMntNetoIvaTasaMin numeric(17,2),
   FETOTMntIVaenSusp numeric(17,2),
   FETOTMntImpuestoPerc numeric(17,2),
   FETOTMntExpoyAsim numeric(17,2),
   FETOTMntNoGrv numeric(17,2),
   FETOTTpoCambio numeric(10,3),
   FETOTTpoMoneda char(3),
   FEIDDocFchEmis date,
   FEXMLFirmadoSinSobre text,
   FEHash varchar(6),
   FETOTMntTotRetenido numeric(17,2),
   FETOTMntTotal numeric(17,2),
   FETOTMntPagar numeric(17,2),
   FEQRLink varchar(512),
   FEAdenda text,
   FEXMLFirmadoSinSobreAdenda text,
   FEQRImage varchar(512),
   PRIMARY KEY (EmpresaId, FEFechaAlta, FECabId)
);

DROP TABLE IF EXISTS Empresa;
CREATE TABLE Empresa (
   EmpresaId bigint NOT NULL PRIMARY KEY,
   EmpresaRUC bigint NOT NULL,
   EmpresaCertificado varchar(512),
   EmpresaCertificadoClave varchar(128)
);

DROP TABLE IF EXISTS EmpresaExterna;
CREATE TABLE EmpresaExterna (
   EmpresaId bigint NOT NULL,
   EmpresaExternaDoc varchar(20) NOT NULL,
   EmpresaExternaEmail varchar(100),
   PRIMARY KEY (EmpresaId, EmpresaExternaDoc)
);

DROP TABLE IF EXISTS Parametro;
CREATE TABLE Parametro (
   ParametroId varchar(40) NOT NULL PRIMARY KEY,
   ParametroValor varchar(512)
);
INSERT INTO Parametro VALUES ('CFEVer', '1.0'), ('NAMESPACECFE', 'http://cfe.dgi.gub.uy'),
   ('DIRECTORIOESQUEMAS', :'xsddir'), ('XSDCFE', 'CFEType.xsd'), ('GENERATEJPGQR', '0'), ('TOPEUI', '5000');

DROP TABLE IF EXISTS Resumen;
CREATE TABLE Resumen (
   ResumenFecha date NOT NULL PRIMARY KEY,
   ResumenEstado char(2)
);

DROP TABLE IF EXISTS ValorUI;
CREATE TABLE ValorUI (
   ValorUIFecha date NOT NULL PRIMARY KEY,
   ValorUIValor numeric(10,4) NOT NULL
);

DROP TABLE IF EXISTS CAE;
CREATE TABLE CAE (
   EmpresaId bigint NOT NULL,
   CAETipoCFE smallint NOT NULL,
   CAENA bigint NOT NULL,
   CAESerie varchar(2) NOT NULL,
   CAEDNro integer NOT NULL,
   CAEHNro integer NOT NULL,
   CAEFA date NOT NULL,
   CAEFVD date NOT NULL,
   CAEUltNro integer NOT NULL DEFAULT 0,
   PRIMARY KEY (EmpresaId, CAETipoCFE, CAENA)
);

DROP TABLE IF EXISTS CAEAnulado;
CREATE TABLE CAEAnulado (
   EmpresaId bigint NOT NULL,
   CAETipoCFE smallint NOT NULL,
   CAESerie varchar(2) NOT NULL,
   CAENro integer NOT NULL,
   CAEAnuladoFecha date NOT NULL,
   PRIMARY KEY (EmpresaId, CAETipoCFE, CAESerie, CAENro)
);
