/* Stand-in for the SG-Lock dongle library (SglW32.dll / SGLW64.dll) that 034's SGLock.cs calls: a
   device's driver library, absent here. It holds the entry points 034 declares; no lock is attached,
   so every call answers SGL_DGL_NOT_FOUND, as the library does without a dongle. .ci/run builds it
   with gcc as stubs/SGLock/bin/libSglW32.so; 034 copies it beside the assemblies, where Mono finds it
   for SglW32.dll (the 64-bit name is tried only when that fails). */
#define SGL_DGL_NOT_FOUND 1
typedef unsigned int u32;

u32 SglAuthentA(u32 *AuthentCode, u32 *AppRandNum, u32 *LibRandNum) { return SGL_DGL_NOT_FOUND; }
u32 SglAuthentB(u32 *LibRandNum) { return SGL_DGL_NOT_FOUND; }
u32 SglSearchLock(u32 ProductId) { return SGL_DGL_NOT_FOUND; }
u32 SglReadSerialNumber(u32 ProductId, u32 *SerialNumber) { return SGL_DGL_NOT_FOUND; }
u32 SglReadProductId(u32 *ProductIdPtr) { return SGL_DGL_NOT_FOUND; }
u32 SglWriteProductId(u32 OldProductId, u32 NewProductId) { return SGL_DGL_NOT_FOUND; }
u32 SglReadConfig(u32 ProductId, u32 Category, u32 *Data) { return SGL_DGL_NOT_FOUND; }
u32 SglReadData(u32 ProductId, u32 Address, u32 Count, u32 *Data) { return SGL_DGL_NOT_FOUND; }
u32 SglWriteData(u32 ProductId, u32 Address, u32 Count, u32 *Data) { return SGL_DGL_NOT_FOUND; }
u32 SglReadCounter(u32 ProductId, u32 CntNum, u32 *Data) { return SGL_DGL_NOT_FOUND; }
u32 SglWriteCounter(u32 ProductId, u32 CntNum, u32 Data) { return SGL_DGL_NOT_FOUND; }
u32 SglCryptLock(u32 ProductId, u32 KeyNum, u32 CryptMode, u32 BlockCnt, u32 *Data) { return SGL_DGL_NOT_FOUND; }
u32 SglWriteKey(u32 ProductId, u32 KeyNum, u32 *Key) { return SGL_DGL_NOT_FOUND; }
