CREATE PROCEDURE [System].[GemFlag]
    @Flag              NVARCHAR(100),
    @FlagVarcharVaerdi NVARCHAR(MAX),
    @Opdaterbar        BIT           = 1,
    @Beskrivelse       NVARCHAR(500) = NULL
AS
BEGIN
    SET NOCOUNT ON;

    UPDATE [System].[Flag]
       SET [FlagVarcharVaerdi] = @FlagVarcharVaerdi,
           [Opdaterbar]        = @Opdaterbar,
           [Beskrivelse]       = @Beskrivelse
     WHERE [Flag] = @Flag;

    IF @@ROWCOUNT = 0
        INSERT INTO [System].[Flag] ([Flag], [FlagVarcharVaerdi], [Opdaterbar], [Beskrivelse])
        VALUES (@Flag, @FlagVarcharVaerdi, @Opdaterbar, @Beskrivelse);
END
