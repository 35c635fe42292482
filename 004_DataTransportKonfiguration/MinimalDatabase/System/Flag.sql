CREATE TABLE [System].[Flag]
(
    [Flag]              NVARCHAR(100)  NOT NULL PRIMARY KEY,
    [FlagVarcharVaerdi] NVARCHAR(MAX)  NULL,
    [Opdaterbar]        BIT            NOT NULL DEFAULT 1,
    [Beskrivelse]       NVARCHAR(500)  NULL
);
