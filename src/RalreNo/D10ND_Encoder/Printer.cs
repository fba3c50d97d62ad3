using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Drawing;


using RalreNo.Properties;




namespace RalreNo.D10ND_Encoder
{
    public class Printer
    {
        public const int SpeedOfLight = 300000; //3.0x10^5 Km/s

        #region DLL 사용하기위한 const 선언

        [StructLayout(LayoutKind.Sequential)]
        public struct HDC__ { public int unused; }

        /// <summary>
        /// Placeholder the handle is set to before SUP300_Open fills it in.
        /// </summary>
        private const short INVALID_HANDLE_VALUE = -1;


        // 함수 리턴값
        public const UInt32 SUP300_SUCCESS = 0x00000000;						// 성공							
        //공통
        public const UInt32 SUP300_INVALID_COMMAND = 0x00000001;				// 미 정의된 CMD
        public const UInt32 SUP300_WRITE_TIMEOUT = 0x00000002;				// 명령을 보낼때 타임 아웃
        public const UInt32 SUP300_RECEIVE_TIMEOUT = 0x00000003;				// 명령을 받을 때 타임 아웃
        public const UInt32 SUP300_PRINTER_NO_RESPONSET = 0x00000004;
        public const UInt32 SUP300_FAIL_ENCODE_INPUT_DATA = 0x00000005;

        //Interface Abnormal
        public const UInt32 SUP300_INVALID_HANDLE = 0x00000081;				// 유효하지 않은 핸들
        public const UInt32 SUP300_DEVICE_NOT_FOUND = 0x00000082;				// 장치 열기 에러 (장치 이름이 잘못됐을경우, 이미 열려 있을 경우)
        public const UInt32 SUP300_DEVICE_NOT_OPENED = 0x00000083;				// 장치의 핸들을 얻지 못했음
        public const UInt32 SUP300_FILE_SEEK_ERROR = 0x00000084;				// 파일 포인터 에러
        public const UInt32 SUP300_IO_ERROR = 0x00000085;						// 입출력 에러
        public const UInt32 SUP300_INSUFFICIENT_RESOURCES = 0x00000086;		// 자원 할당 실패
        public const UInt32 SUP300_INVALID_PARAMETER = 0x00000087;			// SUP300_INVALID_COMMAND에 대한 추가 정보, 함수에 사용된 파라미터 범위 에러
        public const UInt32 SUP300_DEVICE_NOT_OPENED_FOR_WRITE = 0x00000088;	// 쓰기 모드로 열지 않은 파일에 쓰기 시도
        public const UInt32 SUP300_FAILED_TO_WRITE_DEVICE = 0x00000089;		// WriteFile 함수 호출 실패
        public const UInt32 SUP300_FAILED_TO_READ_DEVICE = 0x0000008A;		// ReadFile 함수 호출 실패, 수신 시간 내에 데이터가 들어 오지 않은 경우
        public const UInt32 SUP300_NOT_SUPPORTED = 0x0000008B;				// ISA 버스에서 Ioctl을 호출한 경우, Port IO 가 발생
        public const UInt32 SUP300_UNKNOWN_ERROR = 0x0000008C;				// 알지 못하는 에러
        public const UInt32 SUP300_EXCEPTION_ERROR = 0x0000008D;				// 프로그램 실행시 이상 발생
        public const UInt32 SUP300_MS_READ_ERROR = 0x0000008E;				// 마그네틱 트랙을 정상적으로 읽지 못함
        public const UInt32 SUP300_MS_INVALID_LENGTH = 0x0000008F;			// 마그네틱 트랙의 길이가 유효하지 않음

        //Interface Normal
        public const UInt32 SUP300_NOT_FOUND_CARD = 0x00000097;				// 출력기 입구에 명령에 해당하는 카드가 없음
        public const UInt32 SUP300_CARD_JAM = 0x00000098;						// 카드 경로에 장해
        public const UInt32 SUP300_DEVICE_USING = 0x00000099;					// 장치 사용중
        public const UInt32 SUP300_FILE_DELETE_FAIL = 0x0000009A;				// 작업을 위해서 생성했던, 파일 삭제 실패
        public const UInt32 SUP300_INVALID_SOCKET = 0x0000009B;				// 유효하지 않은 소켓
        public const UInt32 SUP300_INVALID_IPADDRESS = 0x0000009C;			// 유효하지 않은 IP주소 포맷
        public const UInt32 SUP300_WSA_ERROR = 0x0000009D;					// 윈속 초기화 에러 errorno : WSAStartup 으로 넘어오는 리턴 값으로 출력
        public const UInt32 SUP300_CONNECTION_ERROR = 0x0000009E;				// 설정된 IP 와 포트로 접속에 실패
        public const UInt32 SUP300_INVALID_FORMAT = 0x0000009F;				// 입력받은 데이터의 포맷이 이상함

        //Security Handling Module
        public const UInt32 SUP300_ENCRYPTION_ERROR = 0X000000F0;				// 암호화 처리 모듈 - 암호화 에러
        public const UInt32 SUP300_DECRYPTION_ERROR = 0x000000F1;				// 암호화 처리 모듈 - 복호화 에러
        public const UInt32 SUP300_INVALID_LENGTH_ERROR = 0x000000F2;			// 암호화 처리 모듈 - 데이터 길이 에러

        // Sup300 Firmware Error Code
        public const UInt32 SUP300_FW_PRINTER_BUSY = 0x00001000;				// 프린터가 명령어 수행중입니다.	- 현재 수행중인 명령어 실행이 끝나지 않음
        public const UInt32 SUP300_FW_INVALID_COMMAND = 0x00001001;			// 정의되지 않은 명령어입니다.	- 정의되7서 않은 명령어 누름
        public const UInt32 SUP300_FW_OVER_RANGE_PARAMETER = 0x00001002;		// 파라미터 범위를 넘었습니다.	- 명령어 수행에 파라미터 범위를 벗어나는 경우
        public const UInt32 SUP300_FW_INVALID_PARAMETER = 0x00001003;			// 파라미터 값이 잘못됬습니다.	- 올바른 파라미터로 명령을 보내야 함
        public const UInt32 SUP300_FW_RETURN_REQUEST = 0x00001004;			// check point 명령어를 위한 에러
        public const UInt32 SUP300_FW_INVALID_OVERLAY_FORMAT = 0x00001005;
                																//Cover Open Error									
        public const UInt32 SUP300_FW_COVER_OPEN = 0x00001100;				// Cover가 열렸습니다.			- 카드 인쇄 시 커버가 열려있는 경우
        public const UInt32 SUP300_FW_COVER_OPEN_WHILE_PRINTING = 0x00001101;	// 카드 인쇄 중 Cover 가 열렸습니다. - 카드 인쇄 중 커버가 열려 있는 경우
        public const UInt32 SUP300_FW_WRONG_FIRMWARE = 0x00001102;			// 다운 받으려는 펌웨어 정보와 일치 하지 않음
        public const UInt32 SUP300_FW_NOT_INSTALLED_TPH = 0x00001103;			// TPH이 물려있지 않을 때
        public const UInt32 SUP300_FW_POWER_ON_INIT = 0x00001104;				// 출력기 파워를 켤 때
        public const UInt32 SUP300_FW_COVER_OPEN_WHILE_CARD_MOVING = 0x00001105;	// 카드 이송 중 Cover가 열렸습니다.	- 카드 이송 중에 커버가 열린 경우
        public const UInt32 SUP300_FW_COVER_OPEN_WHILE_CARD_LOADING = 0x00001106;	// 출력기가 카드를 발급 작업 중에 Cover가 열림
        public const UInt32 SUP300_FW_COVER_OPEN_WHILE_CARD_EJECTING = 0x00001107;	//출력기가 카드 배출 작업 중에 Cover가 열림
        public const UInt32 SUP300_FW_POWER_OFF = 0x00001108;					// 출력기 파워가 했는데 Flash 메모리에 update 를 실패한 상황
												//Card Jam Error									
        public const UInt32 SUP300_FW_CARD_EJECTING_JAM = 0x00001200;			// 인쇄된 카드가 카드 배출구에 걸림
        public const UInt32 SUP300_FW_CARD_HOPPER_ENTERING_JAM = 0x00001201;		// Hopper에서 카드가 너무 늦게 나오거나 카드가 입구에 걸림
        public const UInt32 SUP300_FW_CARD_BOARDING_JAM = 0x00001202;			// 카드 박스에 들어갈 때 카드가 걸림
        public const UInt32 SUP300_FW_CARD_MOVE_FROM_MS_TO_PRINT_JAM = 0x00001203;	// 마그네틱 리드에서 인쇄 스테이션으로 카드 이동시 걸림
        public const UInt32 SUP300_FW_CARD_MOVE_FROM_PRINTING_TO_MS_JAM = 0x00001204;	// 인쇄 스테이션에서 마그네틱 리드로 카드 이동시 걸림
        public const UInt32 SUP300_FW_CARD_MOVE_TO_PRINTING_JAM = 0x00001205;		// 수송 중(향하면서)에 카드 정체
        public const UInt32 SUP300_FW_CARD_MOVE_TO_MS_JAM = 0x00001206;		// 인쇄 스테이션으로 카드가 이동 할 때 장애물
        public const UInt32 SUP300_FW_CARD_NO_CARD = 0x00001207;				// 입구에 카드가 없음	- 입구에 카드가 없음
        public const UInt32 SUP300_FW_CARD_IN_PRINTER = 0x00001208;			// 카드가 출력기 안에 있음	- 입구에 카드가 있음
        public const UInt32 SUP300_FW_TWO_CARD_IN_PRINTER = 0x00001209;			// 출력기 입구에 카드가 2장이상	- 출력기 입구에 카드가 2장
        public const UInt32 SUP300_FW_CARD_MOVE_TO_FLIPOVER_JAM = 0x0000120A;			// 뿌링을 향해 카트를 이동하지 못함
        public const UInt32 SUP300_FW_CARD_MOVE_TO_REAR_GATE_JAM = 0x0000120B;		// 후면정출 할때 정출 되지 않음
        public const UInt32 SUP300_FW_FRONT_STACKER_FULL = 0x0000120C;		// 전면 추출구가 꽉참
        public const UInt32 SUP300_FW_CARD_PRINTER_HAVE_CARD = 0x0000120D;

												//Ribbon Error									
        public const UInt32 SUP300_FW_RIBBON_FINDING_TIME_OUT = 0x00001300;	// 리본을 찾을 수 없습니다.
        public const UInt32 SUP300_FW_RIBBON_FINDING_TIME_OUT_WHILE_PRINTING = 0x00001301;	// 카드 인화 중 리본을 찾을 수 없니다.
        public const UInt32 SUP300_FW_RIBBON_BROKEN = 0x00001302;				// 리본 라이너가 끊어졌습니다.
        public const UInt32 SUP300_FW_RIBBON_NOT_INSTALLED = 0x00001303;		// 리본이 장착되어 있지 않습니다.
        public const UInt32 SUP300_FW_RIBBON_INSTALLED_RIBBON_DIFFERENCE = 0x00001304;	// 장착된 리본 패널이 명령한 것과 달라
        public const UInt32 SUP300_FW_RIBBON_END = 0x00001305;
        public const UInt32 SUP300_FW_RIBBON_END_WHILE_PRINTING = 0x00001306;	// 카드 인쇄 중 리본 라이너를 찾을 수 없습니다.
        public const UInt32 SUP300_FW_RIBBON_JAM = 0x00001307;				// 리본에서 인쇄 작업을 시작하기 전에 정체
        public const UInt32 SUP300_FW_RIBBON_JAM_WHILE_CHECK_INSTALL = 0x00001308;	// 리본 설치하십시오 지금
        public const UInt32 SUP300_FW_RIBBON_POS_ERROR = 0x00001309;			// 리본 설치를 확인
        public const UInt32 SUP300_FW_RIBBON_TYPE_NOT_MATCH = 0x0000130A;		// 리본이 리본 유형과 일치하지 않을 때
        public const UInt32 SUP300_FW_RIBBON_INSTALLED = 0x0000130B;
        public const UInt32 SUP300_FW_RIBBON_EMPTY = 0x0000130C;				// 리본 라이너에 카드가 없음

        //동시이송 
        public const UInt32 SUP300_FW_MULTI_RIBBON_AND_CARD_MOVING = 0x00001400;		//동시이송 중 발생하는 에러

        //FLIP-OVER Error
        public const UInt32 SUP300_FW_FLIPOVER_TIME_OUT = 0x00001700;			// 전달된 카드가 Flip-over 장치에 들어 오지 않음
        public const UInt32 SUP300_FW_FLIPOVER_CARD_JAM = 0x00001701;			// 카드를 받아들이는 중에 Flip-over 장치가 막힘 일정한 시간동안 카드 이송이 인식 되지 않을 때
        public const UInt32 SUP300_FW_FLIPOVER_CARD_JAM_WHILE_INIT = 0x00001702;	// Flip-over장치의 위치 감지스위치가 비정상, 초기화 시 체킹
        public const UInt32 SUP300_FW_FLIPOVER_COMMUNICATION_ERROR = 0x00001703;	//I2C 통신이 정상적이지 않음 
        public const UInt32 SUP300_FW_FLIPOVER_BOARDING_JAM = 0x00001704;		// 카드가 뿌링 장치에 진입해서 일정 시간 이후 내부 센서가 작동하지 않을 시 
        public const UInt32 SUP300_FW_FLIPOVER_ROTATE_JAM = 0x00001705;		// 뿌링장치가 회전하다 걸림
        public const UInt32 SUP300_FW_FLIP_OVER_NOT_INSTALLED = 0x00001706;	// 어댑터가 연결되어있지 않을 때 
                											
        // FW Error Code define	
        public const UInt32 SUP300_FW_TAG_COMMUNICATION_ERROR = 0x00001801;		//RF-Tag 통신 에러
        public const UInt32 SUP300_FW_NO_TAG = 0x00001802;						//RF-Tag카드 없음

        //Multi Hopper Error
        public const UInt32 SUP300_MULTI_HOPPER_ERRRO = 0x00002000;				// 멀티 Hopper 이상, 상세에러코드 SUP300_GetLastErrorCode로 확인

        // LHP 명령어 처리 에러 코드
        public const UInt32 SUP300_LHP_FORMAT_ERROR = 0x00010001;				// 전문 포멧 에러
        public const UInt32 SUP300_LHP_MEM_ERROR = 0x00010002;				// 메모리 할당 에러
        public const UInt32 SUP300_LHP_UART_TIMEOUT_ERROR = 0x00010003;		// UART 통신 timeout
        public const UInt32 SUP300_LHP_PARSING_TIMEOUT_ERROR = 0x00010004;		// 전문 파싱 시간 초과
        public const UInt32 SUP300_LHP_IDENTIFI_CMD_ERROR = 0x00010005;		// 전문의 명령 코드가 잘못된 경우

        // File OP Error
        public const UInt32 SUP300_FILE_OPEN_ERROR = 0x00020001;				// 파일 오픈 에러
        public const UInt32 SUP300_FILE_WRITE_ERROR = 0x00020002;				// 파일 쓰기 에러
        public const UInt32 SUP300_FILE_READ_ERROR = 0x00020003;				// 파일 읽기 에러

        // IMAGE Error
        public const UInt32 SUP300_IMAGE_NOT_BMP_ERROR = 0x00030001;			// BMP 파일이 아님
        public const UInt32 SUP300_IMAGE_INFO_ERROR = 0x00030002;				// BMP 파일의 INFO 에러			
        public const UInt32 SUP300_IMAGE_MEM_ERROR = 0x00030003;				// 이미지 데이터로 변환시 메모리 할당 에러

        // PTR ERROR CODE 
        public const UInt32 SUP300_PTR_BUSY_ERROR = 0x00040000;				// 출력기가 바쁜 상황
        public const UInt32 SUP300_PTR_TPH_DOWN_ERROR = 0x00040001;			// TPH 서멀 헤드가 다운되지 않을
        public const UInt32 SUP300_PTR_PRINTING_ERROR = 0x00040002;			// 인쇄시간 initialize 되거나 인쇄 중지시간 초과될때 에러
        public const UInt32 SUP300_PTR_CARD_MOVING_ERROR = 0x00040003;			// 카드 moving 시간 초과
        public const UInt32 SUP300_PTR_CASE_OPEN_ERROR = 0x00040004;			// case open state ( card printer )
        public const UInt32 SUP300_PTR_CARD_EXIST_ERROR = 0x00040005;			// 카드가 이동시간 내에 출력기 입구에 없을
        public const UInt32 SUP300_PTR_CARD_NOT_EXIST_ERROR = 0x00040006;		// 출력기 안에 카드 존재
        public const UInt32 SUP300_PTR_HOPPER_EMPTY_ERROR = 0x00040007;		// 호퍼 카드 없음

        // MSR Error
        public const UInt32 SUP300_MSR_COMPLETE_ERROR = 0x00050000;			// 트랙 찾기 실패
        public const UInt32 SUP300_MSR_TRACK_ERROR = 0x00050001;				// 트랙 포맷 찾기 실패

        // Communatoin Error
        public const UInt32 SUP300_ERR_PORTERROR = 0x00050100;					// 통신 포트가 없는 경우
        public const UInt32 SUP300_ERR_COMERROR = 0x00050101;					// 열리지 않거나 잘못된 이유로 COM 핸들러를 찾을 수 없을 때
        public const UInt32 SUP300_ERR_ClearComm = 0x00050102;					// ClearCommError 호출 시 오류
        public const UInt32 SUP300_ERR_CommRead = 0x00050103;					// ?CommRead 호출 시 오류
        public const UInt32 SUP300_ERR_LINE_ERR = 0x00050104;					// 수신 라인 내 오류
        public const UInt32 SUP300_ERR_AlreadyOpen = 0x00050105;				// 포트가 이미 열렸습니다.
        public const UInt32 SUP300_ERR_TIMEOUT = 0x00050106;					// 전송 데이터 타임아웃
        public const UInt32 SUP300_READ_STATUS_ERROR = 0x00050107;				// 통신 상태 오류
        public const UInt32 SUP300_ERR_SetCommState = 0x00050108;				// SetCommState 호출 시 오류
        public const UInt32 SUP300_ERR_GetCommModemStatus = 0x00050109;		// GetCommModemStatus 호출 시 오류
        public const UInt32 SUP300_ERR_NotOpen = 0x0005010A;					// 통신 포트 초기화 오류

        // Expansion Module Error
        public const UInt32 SUP300_SMART_ERROR = 0x00061000;					// Contact Smart 카드 처리 중 카드 Jam 발생
        public const UInt32 SUP300_SMART_TIMEOUT = 0x00061001;					// Contact Smart 카드 처리 중 Timeout 발생
        public const UInt32 SUP300_RF_ERROR = 0x00062000;						// Contactless Smart 카드 처리 중 에러 발생
        public const UInt32 SUP300_RF_TIMEOUT = 0x00062001;					// Contactless Smart 카드 처리 중 Timeout 발생

        //Windows OS Error
        public const UInt32 SUP300_WINDOWS_ERROR = 0x80000000;
        //Unknown Errors
        public const UInt32 SUP300_FAIL = 0xFFFFFFFF;							// 알지 못하는 에러
        public const UInt32 SUP300_CancelWaiting = 0xFFFFFFFE;					// 이전 명령어 수행 중단				

        // Color Panel Type
        public const int SUP300_YMCKrOKr = 0;				// First Kr & Second Kr Include
        public const int SUP300_YMCKrO = 1;				// First Kr Include
        public const int SUP300_YhMhChKrO = 2;				// Translucent
        public const int SUP300_YMCKr = 3;					// Kr Include
        public const int SUP300_YMCO = 4;					// O Include
        public const int SUP300_YMC = 5;					// Full Color
        public const int SUP300_Kr = 6;					// First Kr & Second Kr Include
        public const int SUP300_Kd = 7;					// Kd 
        public const int SUP300_KrO = 8;					// 블루 리본
        public const int SUP300_NoRibbon = 9;
        public const int SUP300_RewriteCard = 10;
        public const int SUP300_NoTAG = 11;

        public const int SUP300_PANEL_YMCKrO = 0;
        public const int SUP300_PANEL_YMCO = 1;			// O Include
        public const int SUP300_PANEL_YMC = 2;				// Full Color
        public const int SUP300_PANEL_FIRST_Kr = 3;			// First Kr Include
        public const int SUP300_PANEL_OVERLAY = 4;			// Overlay Panel
        public const int SUP300_PANEL_SECOND_Kr = 5;		// Second Kr Include
        public const int SUP300_PANEL_Kd = 6;
        public const int SUP300_PANEL_YMCKr = 7;
        public const int SUP300_PANEL_KrO = 8;

        //SUP300_SetPixelWeight Print Properties
        public const int DM_FULL_OVERLAY_VARNISH = 0;			// Overlay Panel 영역 인쇄
        public const int DM_NO_OVERLAY = 1;				// Overlay Panel 미인쇄
        public const int DM_SELECTED_AREA_OVERLAY_VARNISH = 2;	// 정해진 Overlay 영역 인쇄
        public const int DM_SELECTED_AREA_BLACK = 3;			// 정해진 Black 영역 인쇄
        public const int DM_BITMAP_BASED_OVERLAY_VARNISH = 4;	// 재기록 반전 모드

        // SUP300_GetCardStatus 무인셔터 loader 유무 상태 체크
        public const int DM_SMARTCARD_ISO = 5;					//Contact IC Card
        public const int DM_SMARTCARD_AFNOR = 6;					//Contact IC Card
        public const int DM_MAGNETIC_STRIPE = 7;					//Magnetic Card

        // 인쇄 방향 설정
        public const int SUP300_PORTRAIT = 0;
        public const int SUP300_LANDSCAPE = 1;

        // 이송 방향 설정
        public const int SUP300_FRONT_SIDE = 0;					// 카드의 앞면 이송
        public const int SUP300_BACK_SIDE = 1;					// 카드의 뒷면 이송

        // 배출구 설정
        public const int SUP300_FRONT_STACKER = 0;				// 전면 추출구 방향 선택 지정
        public const int SUP300_REAR_STACKER = 1;					// 후면 추출구 방향 선택 지정

        // 방향 설정
        public const int SUP300_FRONT_DIRECTION = 0;
        public const int SUP300_BACK_DIRECTION = 1;


        // Max Printer
        public const int SUP300_MAX_PRINTER_BASIC = 32;			// 출력기 32 대까지 제어 가능

        // Control Type
        public const int SUP300_CONTROL_DCL = 0;
        public const int SUP300_CONTROL_DRIVER = 1;

        // Language Type
        public const int SUP300_LANGUAGE_CHINESE = 0;			// 중국어
        public const int SUP300_LANGUAGE_ENGLISH = 1;				// 영어
        public const int SUP300_LANGUAGE_KOREAN = 2;				// 한국어

        //// Font Weight
        public const int SUP300_FW_DONTCARE = 0;
        public const int SUP300_FW_THIN = 100;
        public const int SUP300_FW_EXTRALIGHT = 200;
        public const int SUP300_FW_ULTRALIGHT = 200;
        public const int SUP300_FW_LIGHT = 300;
        public const int SUP300_FW_NORMAL = 400;
        public const int SUP300_FW_REGULAR = 400;
        public const int SUP300_FW_MEDIUM = 500;
        public const int SUP300_FW_SEMIBOLD = 600;
        public const int SUP300_FW_DEMIBOLD = 600;
        public const int SUP300_FW_BOLD = 700;
        public const int SUP300_FW_EXTRABOLD = 800;
        public const int SUP300_FW_ULTRABOLD = 800;
        public const int SUP300_FW_HEAVY = 900;
        public const int SUP300_FW_BLACK = 900;

        // BKMODE
        public const int SUP300_OPAQUE = 2;
        public const int SUP300_TRANSPARENT = 1;

        // const Dither Value
        public const int SUP300_NODITHER = 0;
        public const int SUP300_FLOYDSTEINBERGDITHER = 1;
        public const int SUP300_ORDEREDDITHER = 2;


        // const Raster Value
        public const UInt32 SUP300_BLACKNESS = 0x00000042;		// Fills the destination rectangle using the color associated with index 0 in the physical palette. (This color is black for the default physical palette.)
        public const UInt32 SUP300_DSTINVERT = 0x00550009;		// Inverts the destination rectangle.
        public const UInt32 SUP300_MERGECOPY = 0x00C000CA;		// Merges the colors of the source rectangle with the brush currently selected in hdcDest, by using the Boolean AND operator.
        public const UInt32 SUP300_MERGEPAINT = 0x00BB0226;	// Merges the colors of the inverted source rectangle with the colors of the destination rectangle by using the Boolean OR operator.
        public const UInt32 SUP300_NOTSRCCOPY = 0x00330008;	// Copies the inverted source rectangle to the destination.
        public const UInt32 SUP300_NOTSRCERASE = 0x001100A6;	// Inverts the result of combining the colors of the source and destination rectangles by using the Boolean OR operator.
        public const UInt32 SUP300_PATCOPY = 0x00F00021;		// Copies the brush currently selected in hdcDest, into the destination bitmap.
        public const UInt32 SUP300_PATINVERT = 0x005A0049;		// Combines the colors of the brush currently selected in hdcDest, with the colors of the inverted source rectangle by using the Boolean XOR operator.
        public const UInt32 SUP300_PATPAINT = 0x00FB0A09;		// Combines the colors of the brush currently selected in hdcDest, with the colors of the inverted source rectangle by using the Boolean OR operator. The result of this operation is combined with the colors of the destination rectangle by using the Boolean OR operator.
        public const UInt32 SUP300_SRCAND = 0x008800C6;		// Combines the colors of the source and destination rectangles by using the Boolean AND operator.
        public const UInt32 SUP300_SRCCOPY = 0x00CC0020;		// Copies the source rectangle directly to the destination rectangle.
        public const UInt32 SUP300_SRCERASE = 0x00440328;		// Combines the inverted colors of the destination rectangle with the colors of the source rectangle by using the Boolean AND operator.
        public const UInt32 SUP300_SRCINVERT = 0x00660046;		// Combines the colors of the source and destination rectangles by using the Boolean XOR operator.
        public const UInt32 SUP300_SRCPAINT = 0x00EE0086;		// Combines the colors of the source and destination rectangles by using the Boolean OR operator.
        public const UInt32 SUP300_WHITENESS = 0x00FF0062;		// Fills the destination rectangle using the color associated with index 1 in the physical palette. (This color is white for the default physical palette.)

        /// <summary>
        /// The layout must match the native font struct field for field. With CharSet.Auto and
        /// ByValTStr, the face name fits 31 characters plus its terminator, and longer names are
        /// cut.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SUP300_LOGFONT
        {
            public Int32 nFontSize;					// 문자 크기
            /// <summary>
            /// The field comment says the rotation is fixed at 0 degrees.
            /// </summary>
            public Int32 nRotate;					// 회전 각도, 0 degree (Fixed !!!)
            /// <summary>
            /// Takes the weight values below, such as SUP300_FW_NORMAL or SUP300_FW_BOLD, in the 0
            /// to 1000 range.
            /// </summary>
            public Int32 nWeight;					// 굵기 0 ~ 1000
            public Int32 nItalic;						// Italic
            public Int32 nUnderline;					// Underline
            public Int32 nStrikeOut;					// Strike Out
                                                        //Font Name
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szFaceName;
        };


        // Image Destination
        public const int SUP300_IC_POSITION = 0;					// RF Position (Contact IC Position)
        public const int SUP300_RF_POSITION = 1;					// RF IC 
        public const int SUP300_MS_POSITION = 2;					// Magnetic Position
        public const int SUP300_PRINT_POSITION = 3;				// Printing Position
        public const int SUP300_FLIPOVER_STATION = 4;				// FlipOver Position
        // Wizard Command Destination Position
        public const int SUP300_LOADING_FRONT = 0;
        public const int SUP300_LOADING_REAR = 1;

        //SUP300_DoPrintPanel Color Panel Type
        public const int SUP300_YMC_BUFFER = 0;					// Color Panel
        public const int SUP300_FIRST_1BIT_BLACK_BUFFER = 1;		// Lower Black Panel
        public const int SUP300_OVERLAY_BUFFER = 2;				// Overlay Panel
        public const int SUP300_SECOND_1BIT_BLACK_BUFFER = 3;	    // Upper Black Panel
        public const int SUP300_8BIT_BLACK_BUFFER = 4;
        public const int SUP300_ALL_BUFFER = 5;


        // ScaleMode
        public const int SUP300_SCALE_WIDTH = 0;
        public const int SUP300_SCALE_HEIGHT = 1;
        public const int SUP300_SCALE_BOTH = 2;

        //// DuplexMode
        public const int SUP300_SIMPLEX_MODE = 0;
        public const int SUP300_DUPLEX_MODE = 1;

        //// PrintingSpeedMode
        public const int SUP300_NORMAL_PRINTING = 0;
        public const int SUP300_QUICKLY_PRINTING = 1;

        // HeadPointCounter
        public const int SUP300_PARTLIST_TPH = 0;
        public const int SUP300_PARTLIST_RIBBON_MOTOR = 1;
        public const int SUP300_PARTLIST_MAINFEED_MOTOR = 2;
        public const int SUP300_PARTLIST_IC_CONTACT = 3;
        public const int SUP300_PARTLIST_HOPPER_MOTOR = 4;
        public const int SUP300_PARTLIST_FLIPOVER = 5;

        // CarIDeEject Destination
        public const int SUP300_DESTINATION_IC_POSITION = 0;
        public const int SUP300_DESTINATION_RF_POSITION = 1;
        public const int SUP300_DESTINATION_MS_POSITION = 2;
        public const int SUP300_DESTINATION_PRINT_POSITION = 3;
        public const int SUP300_DESTINATION_FLIPOVER_POSITION = 4;

        /**
       * Download할 Flash Memory를 선택한다
       */
        public const int SUP300_FIRMWARE_MAIN_BD = 0;				// For Main Board
        public const int SUP300_FIRMWARE_STM32_BD = 1;				// For STM32 Board
        public const int SUP300_FIRMWARE_FLIPOVER_BD = 2;			// For FlipOver Board
        // Interface Value define
        public const int SUP300_EJECT_TO_FRONTSTACKER = 0;		// 카드를 출력기 입구로 배출시킨다
        public const int SUP300_EJECT_TO_REARSTACKER = 1;			// 후면 추출구 장착 시 후면 추출구로 배출
        public const int SUP300_WAITING_EJECT_TO_FRONTSTACKER = 2;		// Waiting 박스로 이송(프린터의 Eject 핀이 Wizard카드를 Waiting 박스로 밀어서 Waiting 한 카드의 절반정도만 박스에 얹혀있도록 한다)
        public const int SUP300_WAITING_EJECT_TO_REARSTACKER = 3;		// Waiting 박스로 이송(프린터의 Eject 핀이 Wizard카드를 Waiting 박스로 밀어서 Waiting 한 카드의 절반정도만 박스에 얹혀있도록 한다)

        // CardID Destination Position
        public const int SUP300_EJECT_TO_STACKER = 0;				// 카드를 출력기 추출구로 배출시킴 장착된 위치의 추출구로 이동
        public const int SUP300_EJECT_AND_LOADING = 1;				// 카드를 출력기 추출구로 배출시킨 후 이송 옵션에 따라 지정된 위치로 이동

        public const int SUP300_LCD_COMPANY_NAME = 0;
        public const int SUP300_LCD_MODEL_NAME = 1;

        // Print Ribbon Information
        public const int SUP300_COLOR_PANEL_YMC = 0;
        public const int SUP300_COLOR_PANEL_Kr = 1;
        public const int SUP300_COLOR_PANEL_O = 2;
        public const int SUP300_COLOR_PANEL_Kd = 3;

        // MultiHopper 
        public const int SUP300_MULTI_HOPPER_EJECT_REAR = 0;				// Eject to Rear Stacker
        public const int SUP300_MULTI_HOPPER_EJECT_ERROR_BIN1 = 1;		// Eject to Error Stacker 1
        public const int SUP300_MULTI_HOPPER_EJECT_ERROR_BIN2 = 2;		// Eject to Error Stacker 2

        // BarCodeType
        public const int SUP300_CODE128A = 0;						// Code128A
        public const int SUP300_CODE128B = 1;						// Code128B
        public const int SUP300_CODE128C = 2;						// Code128C

        //// TAG Value define
        public const int SUP300_LCD_CONTROL_PRINTER = 0;						//출력기
        public const int SUP300_LCD_CONTROL_SDK = 1;							//SDK

        //// LCD Value define
        public const int SUP300_LCD_LINE1 = 0;						//첫번째 줄
        public const int SUP300_LCD_LINE2 = 1;						//두번째 줄

        // Normal Define
        public const int SUP300_NO = 0;
        public const int SUP300_YES = 1;

        //Card Rewrite Printing Command Mode
        public const int SUP300_REWRITE_ONLY_PRINT = 0;
        public const int SUP300_REWRITE_ONLY_ERASE_BUFFER = 1;
        public const int SUP300_REWRITE_ONLY_ERASE_COMMAND = 2;
        public const int SUP300_REWRITE_ERASE_PRINT = 3;

        //Card Rewrite Printing ColorPanel Mode
        public const int SUP300_REWRITE_SELECTED_AREA = 0;
        public const int SUP300_REWRITE_SELECTED_AREA_REVERSE = 1;

        //Card Rewrite Printing Card Type
        public const int SUP300_REWRITE_CARD_MITSUBISHI = 0;
        public const int SUP300_REWRITE_CARD_RICOH = 1;

        // Resolution Type
        public const int SUP300_150x300DPI = 0;
        public const int SUP300_300x300DPI = 1;
        public const int SUP300_600x300DPI = 2;
        public const int SUP300_1200x300DPI = 3;

        public const int SUP300_BARCODE_RATIONALCODABAR = 0;
        public const int intSUP300_BARCODE_I2OF5 = 1;
        public const int SUP300_BARCODE_CODE39 = 2;
        public const int SUP300_BARCODE_CODE93 = 3;
        public const int SUP300_BARCODE_CODE128A = 4;
        public const int SUP300_BARCODE_CODE128B = 5;
        public const int SUP300_BARCODE_CODE128C = 6;
        public const int SUP300_BARCODE_EAN8 = 7;
        public const int SUP300_BARCODE_EAN13 = 8;
        public const int SUP300_BARCODE_UPCA = 9;
        public const int SUP300_BARCODE_UPCE = 10;

        #endregion

        #region DLL 사용하기위한 structure 선언

        /// <summary>
        /// Filled by CreateCanvas or CreateCanvas2, and the same value must be passed back to
        /// CloseCanvas. The field order must match the native struct.
        /// </summary>
        public struct SUP300_PANEL_DC
        {
            public IntPtr dmFrontPanelDC_YMC;		// Printer Color Panel Device Context(획득시 실패: NULL)
            public IntPtr dmFrontPanelDC_Overlay;	// Printer Overlay Panel Device Context (획득시 실패: NULL)
            public IntPtr dmFrontPanelDC_Black;	// Printer First Kr Panel Device Context (획득시 실패: NULL)
            public IntPtr dmBackPanelDC_YMC;		// System에 의한 Printer Color Panel Device Context(Dual NULL)
            public IntPtr dmBackPanelDC_Overlay;	// System에 의한 Printer Overlay Panel Device Context (Dual NULL)
            public IntPtr dmBackPanelDC_Black;	// System에 의한 Printer First Kr Panel Device Context (Dual NULL)
        };
        #endregion
        #region coordinate changer

        /// <summary>
        /// Converts millimetres to horizontal canvas dots at about 12.056 dots per mm; the cast
        /// truncates. For example, 10 mm becomes 120 (from 120.56), and 85.6 mm becomes 1031, just
        /// inside the 1032-dot width.
        /// </summary>
        public static int MMtodot_X(float xmm)
        {
            return (int)(12.056074766355142 * xmm);
        }

        /// <summary>
        /// Converts millimetres to vertical canvas dots at about 12.444 dots per mm; the cast
        /// truncates. For example, 10 mm becomes 124 (from 124.44), and 54 mm becomes 672, the
        /// canvas height.
        /// </summary>
        public static int MMtodot_Y(float Ymm)
        {
            return (int)(12.444444444444445 * Ymm);
        }

        /// <summary>
        /// Converts points to dots: pt / 72 inch * 25.4 mm * 12 dots per mm. For example, 12 pt
        /// gives 50.8, truncated to 50. The factor is a flat 12, not the X or Y factor above.
        /// </summary>
        public static int pttopx(float pt)
        {
            return (int)((1.0 / 72.0) * pt * 25.4 * 12);
        }


        /// <summary>
        /// Only exactly Regular (400) or exactly Bold (700) map to their weights. Any other style,
        /// including Bold combined with Italic, falls through to 900.
        /// </summary>
        public static int FontstyleToWeight(System.Drawing.FontStyle style)
        {
            switch (style)
            {
                case FontStyle.Regular:
                    return SUP300_FW_NORMAL;
                case FontStyle.Bold:
                    return SUP300_FW_BOLD;

            }
            return SUP300_FW_BLACK;
        }

        #endregion

        #region Printer Dll
        [DllImport("kernel32.dll")]
        static extern IntPtr LoadLibrary(string path);

        /// <summary>
        /// Fills RetMsg with the text for ErrorCode in the chosen language. Every failure path in
        /// this class calls it before returning the code.
        /// </summary>
        [DllImport("SUP300API.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 SUP300_GetErrorString(
            Int32 iLanguage,						// Error string 언어 선택
			UInt32 ErrorCode,						// Error Code
			StringBuilder RetMsg);

        // 카드 인쇄를 위한 이미지의 출력 범위를 계산한다.
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_ImageDownloadforPrinting(
            IntPtr hHandle,						// Handle
            Int32 nCardSide,						// 카드의 앞면/뒷면 설정
            Int32 nColorBuffer,					// for Ymc Color  Panel, Black Panel
            ref Int32 nStartPosition,				// 출력할 Color Panel의 Y Position
            ref Int32 nEndPosition);				// 출력할 Color Panel의 Y Position

        // 출력기의 초기화 및 통신 포트를 연다 (SUP300_Close 호출시까지 유효)
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_Open(
            ref IntPtr hHandle,						// 접근 Handle
            Int32 iControlType);						// Control Type 설정 (USB 연결시 사용하지 않는다(Driver Version))

        // 출력할 Canvas 생성(SUP300_CloseCanvas 호출 시까지 유효)
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_CreateCanvas(IntPtr hHandle,
            Int32 nOrientation,					// 인쇄 방향 Landscape/Ptrait
            ref SUP300_PANEL_DC StructPanelDC);	// Retrun DC's

        // 카드의 해상도를 설정한다
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_CreateCanvas2(IntPtr hHandle,
            Int32 nOrientation,   				// 인쇄 방향 Landscape/Ptrait
            Int32 nResolution,                    // 카드의 해상도
            ref SUP300_PANEL_DC StructPanelDC);	// Retrun DC's


        // 카드 White Resin의 색상 설정 (Kr,Kd,KrO,NoRibbon) (디폴트값: Kr)
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_SetRibbonType(IntPtr hHandle,
            Int32 nRibbonType);					// Ribbon Panel Type

        // 출력 인쇄 해상도 설정 
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_SetPrintingResolution(IntPtr hHandle,
            Int32 nResolution);				// 출력 인쇄의 해상도 선택


        // 카드 호퍼에서 카드 흡입 후 이송
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_HopperCardLoading(			// 배출구 설정
            IntPtr hHandle,							// Handle
            Int32 nDestination); 						// Position


        // 로더에서 대기중인 카드를 다른 위치로 이송(Render Position -> Inverse Position) (Location of 1st Card in 인터리빙 Magazine)
        // nDestination 에 지정된 위치로 카드를 이송
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_MoveToDestination(IntPtr hHandle,
            Int32 nDestination);						// Destination 

        // Set the area for printing
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_SetImageArea(IntPtr hHandle,
            Int32 nColorPanelType,					// Panel Color
            Int32 nStartPosition,					// 인쇄 시작 위치
            Int32 nEndPosition);						// 인쇄 끝 위치



        // 출력할 Ribbon Panel을 출력버퍼에 복사
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_DoPrintBuffer(IntPtr hHandle,
            Int32 nRibbonPanelType);				// 인쇄 리본 유형 설정


        // 카드를 추출구로 배출시킴
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_EjectToStacker(IntPtr hHandle,
            Int32 nDestination,						// 배출구를 선택
            Int32 nLoadingOption);					// 존재 장착 位置의 낮은쪽 스택 또 카드를 로로워

        // 호퍼 카드 흡입 후 지정된 Stacker로 배출
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_CardEjectFromMultiHopper(
            IntPtr hHandle,						// Printer Handle
            Int32 nEjectDestinationNumber);			// Multi Hopper Eject Position

        // BMP 이미지를 Bitmap으로 출력
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_ImageOut(IntPtr hHandle,
            IntPtr hDC,							// Device Context Handle
            Int32 nX,								// 시작점 X coordinate
            Int32 nY,								// 시작점 Y coordinate
            Int32 nExtwidth,						// Image width(in Logical Unit)
            Int32 nExtheight,						// Image height(in Logical Unit)
            string szImageFileName,					// BMP image file
            float fRadians,						// In Degrees,depending on value direction counter
            Int32 nScaleMode,						// Image widthor height ==> Maximum scale
            UInt32 dwRop,							// 그리기의 종류를 결정(현재 칼라, 펜의 종류에 의해 선의 출력 방식을 떠났)
            int dwDithering);						// Color Image Processing Dithering Algorithm Select





        //To draw 2D barcode
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_QRencode(IntPtr hHandle,
               IntPtr hDC,								// Handle Of Device Context
               int nX,									// Start Point X of object to be drawn.
               int nY,									// Start Point Y of object to be drawn.
               int nExtwidth,							// Width Value
               int nExtheight,							// Height Value
               string intext,							// QR string
               UInt32 dwRop);								// Raster operation code 현재 칼라에 의해 선의 출력 방식을 떠났


        //To draw 1D barcode
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_Barcode(
                IntPtr hHandle,
                IntPtr hDC,								// Handle Of Device Context
                string codestr,							// Barcode String
                int iType,								// Barcode Type
                int nX,									// Start Point X of object to be drawn.
                int nY,									// Start Point Y of object to be drawn.
                int nExtwidth,							// Width Value
                int nExtheight,							// Height Value
                float im_Rotate,							// Barcode Angeles 
                UInt32 dwRop);								// Raster operation code 현재 펜 선의 출력 방식을 떠났

        // 출력물을 생성한 Canvas 닫기 --> SUP300_TextOut 무조건 닫아야 된다....
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_CloseCanvas(IntPtr hHandle,
                        SUP300_PANEL_DC StructPanelDC);	// Panel DC's

        // 출력기의 연결을 끊고 사용에 할당되고 메모리 및 자원을 해제 --> SUP300_CloseCanvas 무조건 닫아야 된다....
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_Close(
            IntPtr hHandle);						// 출력기의 활성 핸들

        //참조형태  string, 배열..
        // https://stackoverflow.com/questions/48848915/how-to-fix-attempted-to-read-or-write-protected-memory-with-c-sharp/48851053#48851053
        [DllImport("SUP300API.dll")]
        public static extern UInt32 SUP300_TextOut(
            IntPtr hHandle,
            IntPtr hDC,								// Handle Of Device Context
            int x,									// X coordinate
            int y,									// Y coordinate
            [In, MarshalAs(UnmanagedType.LPTStr)] string cStr,								// Text  //Unicode 문자알 출력방법
            UInt32 TextColor,							// Text color
            SUP300_LOGFONT lf, //구조체이기때문에 별도의 태그가 필요없다.			// Font Structure Pointer
            UInt32 dwRop								//픽셀 충족 정보. 텍스트 예외는 텍스트 배경색상에 관한 정보.
        );

        #endregion


        #region 출력기 카드 로딩 및 카드 밀어내기

        /// <summary>
        /// Shared by every method in this class. It holds the library text for the most recent
        /// failure, up to 512 characters, and each failure overwrites it.
        /// </summary>
        public static StringBuilder RetMsg = new StringBuilder(512);


        /// <summary>
        /// Opens the first connected printer, then takes a card from the hopper to the contact IC
        /// station (SUP300_IC_POSITION, 0). Returns the first non-success status, or
        /// SUP300_SUCCESS.
        /// </summary>
        public static uint FeedCardToICPosition()
        {
            // 함수 리턴값
            UInt32 uiRet = 0;

            // 출력기 핸들러
            System.IntPtr hHandle = (IntPtr)INVALID_HANDLE_VALUE;

            // 출력될 이미지의 하단 좌표값 저장 변수(Magenta 이미지)
            Int32 nStartPosition = 0, nEndPosition = 0;

            // -------------Wizard printer open-------------------
            // 출력기 초기화 (연결된 첫 번째 출력기와 통신 포트를 연결)
            uiRet = SUP300_Open(ref hHandle, SUP300_CONTROL_DCL);
            // Without a valid handle the hopper load cannot run, so the open status is returned as
            // is.
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);

                return uiRet;
            }

            // hopper에서 카드를 집는다.
            uiRet = SUP300_HopperCardLoading(hHandle, SUP300_IC_POSITION);
            SUP300_Close(hHandle);
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);

                return uiRet;
            }
            return uiRet;
        }
        /// <summary>
        /// 인코더를 이용한 DF내별 기능 
        /// </summary>
        public static uint PUSHCardToBACKPosition()
        {
            // 함수 리턴값
            UInt32 uiRet = 0;

            // 출력기 핸들러
            System.IntPtr hHandle = (IntPtr)INVALID_HANDLE_VALUE;

            // 출력될 이미지의 하단 좌표값 저장 변수(Magenta 이미지)
            Int32 nStartPosition = 0, nEndPosition = 0;

            // -------------Wizard printer open-------------------
            // 출력기 초기화 (연결된 첫 번째 출력기와 통신 포트를 연결)
            uiRet = SUP300_Open(ref hHandle, SUP300_CONTROL_DCL);
            // A failed open returns at once, so the eject below always runs on an opened handle.
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);

                return uiRet;
            }
            //정출 현상
            uiRet = SUP300_CardEjectFromMultiHopper(hHandle, SUP300_MULTI_HOPPER_EJECT_REAR);
            SUP300_Close(hHandle);
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);

                return uiRet;
            }
            return uiRet;
        }
        
        /// <summary>
        /// Opens the first connected printer and ejects the card now inside it. position is passed
        /// through unchecked as the destination, so callers should use a stacker constant such as
        /// SUP300_FRONT_STACKER (0) or SUP300_REAR_STACKER (1).
        /// </summary>
        public static uint PUSHCardToXPosition(int position)
        {
            // 함수 리턴값
            UInt32 uiRet = 0;

            // 출력기 핸들러
            System.IntPtr hHandle = (IntPtr)INVALID_HANDLE_VALUE;

            // 출력될 이미지의 하단 좌표값 저장 변수(Magenta 이미지)
            Int32 nStartPosition = 0, nEndPosition = 0;

            // -------------Wizard printer open-------------------
            // 출력기 초기화 (연결된 첫 번째 출력기와 통신 포트를 연결)
            uiRet = SUP300_Open(ref hHandle, SUP300_CONTROL_DCL);
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);

                return uiRet;
            }
            // SUP300_EJECT_TO_STACKER (0) as the loading option means no further card is loaded
            // after the eject.
            uiRet = SUP300_EjectToStacker(hHandle, position, SUP300_EJECT_TO_STACKER);
            SUP300_Close(hHandle);
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);

                return uiRet;
            }
            return uiRet;
        }
        #endregion

        #region 출력기 카드 인쇄

        /// <summary>
        /// Prints one line of text, over an optional background image, on the first black resin
        /// panel of the card front, then ejects the card to the front stacker. The steps must stay
        /// in this order: open, create the canvas, draw, move the card, size the print area, print,
        /// eject, close the canvas, close the printer. Returns SUP300_SUCCESS (0) or the first
        /// failing status. A failure skips the later print steps, but the canvas and the printer
        /// that are open by then are still closed.
        /// </summary>
        public static uint ZendeVex_Krprint(int x, int y, string text, SUP300_LOGFONT m_pLF)
        {
            // 함수 리턴값
            UInt32 uiRet = 0;

            // 출력기 핸들러
            System.IntPtr hHandle = (IntPtr)INVALID_HANDLE_VALUE;

            // 출력될 이미지의 하단 좌표값 저장 변수(Magenta 이미지)
            Int32 nStartPosition = 0, nEndPosition = 0;

            // -------------Wizard printer open-------------------
            // 출력기 초기화 (연결된 첫 번째 출력기와 통신 포트를 연결)
            uiRet = SUP300_Open(ref hHandle, SUP300_CONTROL_DCL);
            // A failed open leaves no handle to use, so nothing else may run. RetMsg gets the
            // English text for the code.
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);

                return uiRet;
            }
            // -------------Wizard printer open-------------------

            // ------------- 출력할 카드의 정보가 담긴 DC 획득 --------------
            SUP300_PANEL_DC stPanelDC;
            // Every panel DC starts as a zero pointer and stays zero when the library cannot
            // supply that panel. Only dmFrontPanelDC_Black is drawn on below.
            stPanelDC = new SUP300_PANEL_DC();

            // 카드 사이즈 설정 
            // CR - 80  설정 (1032 * 672)
            uiRet = SUP300_CreateCanvas2(hHandle, SUP300_LANDSCAPE, 1, ref stPanelDC);
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                SUP300_Close(hHandle);
                return uiRet;
            }

            // Ribbon 설정 (Board Ribbon 설정)
            uiRet = SUP300_SetRibbonType(hHandle, SUP300_Kr);
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                SUP300_CloseCanvas(hHandle, stPanelDC); SUP300_Close(hHandle);
                return uiRet;
            }

            // 인쇄 해상도 설정 300 X 300 DPI 설정
            uiRet = SUP300_SetPrintingResolution(hHandle, SUP300_300x300DPI);
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                SUP300_CloseCanvas(hHandle, stPanelDC); SUP300_Close(hHandle);
                return uiRet;
            }

            // Main Color을 검은색으로 설정
            Color Maincolor = System.Drawing.Color.FromArgb(0, 0, 0);


            // The background is drawn only when the setting is non-null, non-empty and names an
            // existing file. If any test fails, the card gets the text alone and no error is
            // raised.
            if (Settings.Default.backgroundimage != null && Settings.Default.backgroundimage != ""
                 && System.IO.File.Exists(Settings.Default.backgroundimage)
                )
            {
                string outbgString = Settings.Default.backgroundimage;

                //기계별 보기 오류 방지  
                //인쇄자열 유니코드방식으로 문제
                //프린터문제..인쇄에서 잘못된 이미지경로 를 전달해줌   BMP안됨
                byte[] bgbytes = System.Text.Encoding.Unicode.GetBytes(outbgString);
                string bgdata = System.Text.Encoding.UTF8.GetString(bgbytes);

                int bwidth;
                int bHeight;

                // The image is loaded here only to read its pixel size for the bounds below.
                System.Drawing.Image bgimg = System.Drawing.Image.FromFile($"{Settings.Default.backgroundimage}");

                // Clamps the drawn size to the 1032 x 672 canvas. A 2000 x 1000 image is drawn at
                // 1032 x 672 and an 800 x 500 image keeps its size. With SUP300_SCALE_BOTH, both
                // extents act as the limit.
                bwidth = bgimg.Width > 1032 ? 1032 : bgimg.Width;
                bHeight = bgimg.Height > 672 ? 672 : bgimg.Height;
                bgimg.Dispose();

                // The background goes onto the black panel DC at the origin before the text, so
                // the text is drawn over it. SRCCOPY replaces what lies beneath, and NODITHER
                // skips dithering.
                uiRet = SUP300_ImageOut(hHandle, stPanelDC.dmFrontPanelDC_Black, 0, 0, bwidth, bHeight, bgdata, 0, SUP300_SCALE_BOTH, SUP300_SRCCOPY, SUP300_NODITHER);
                // 함수가 실패했을 경우 에러 메시지 획득
                if (uiRet != SUP300_SUCCESS)
                {
                    SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                    SUP300_CloseCanvas(hHandle, stPanelDC); SUP300_Close(hHandle);
                    return uiRet;
                }


            }


            // Text 출력
            uiRet = SUP300_TextOut(hHandle, stPanelDC.dmFrontPanelDC_Black, x, y, text, 0, m_pLF, SUP300_OPAQUE);


            // 함수가 실패했을 경우 에러 메시지 획득
            if (uiRet != SUP300_SUCCESS)
            {
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                SUP300_CloseCanvas(hHandle, stPanelDC); SUP300_Close(hHandle);
                return uiRet;
            }



            // 카드 이송 함수 호출
            uiRet = SUP300_MoveToDestination(hHandle, SUP300_PRINT_POSITION);
            // 함수가 실패했을 경우 에러 메시지 획득
            if (uiRet != SUP300_SUCCESS)
            {
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                SUP300_CloseCanvas(hHandle, stPanelDC); SUP300_Close(hHandle);
                return uiRet;
            }


            //// 출력 작업에 필요한 출력 영역 계산
            uiRet = SUP300_ImageDownloadforPrinting(hHandle, SUP300_FRONT_SIDE, SUP300_FIRST_1BIT_BLACK_BUFFER, ref nStartPosition, ref nEndPosition);
            if (uiRet != SUP300_SUCCESS)
            {
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                SUP300_CloseCanvas(hHandle, stPanelDC); SUP300_Close(hHandle);
                return uiRet;
            }

            //// 옵션의 출력 영역을 카드 전체 영역으로 설정
            uiRet = SUP300_SetImageArea(hHandle, SUP300_FIRST_1BIT_BLACK_BUFFER, nStartPosition, nEndPosition);
            if (uiRet != SUP300_SUCCESS)
            {
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                SUP300_CloseCanvas(hHandle, stPanelDC); SUP300_Close(hHandle);
                return uiRet;
            }

            //// 출력할 리본 패널 출력버퍼에 복사
            uiRet = SUP300_DoPrintBuffer(hHandle, SUP300_PANEL_FIRST_Kr);
            if (uiRet != SUP300_SUCCESS)
            {
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                SUP300_CloseCanvas(hHandle, stPanelDC); SUP300_Close(hHandle);
                return uiRet;
            }

            // 카드를 추출구로 배출
            uiRet = SUP300_EjectToStacker(hHandle, SUP300_EJECT_TO_FRONTSTACKER, SUP300_EJECT_TO_STACKER);
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                SUP300_CloseCanvas(hHandle, stPanelDC); SUP300_Close(hHandle);
                return uiRet;
            }

            // 출력물을 생성한 Canvas 닫기
            uiRet = SUP300_CloseCanvas(hHandle, stPanelDC);
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                SUP300_Close(hHandle);
                return uiRet;
            }

            // 출력기 연결을 끊는다
            uiRet = SUP300_Close(hHandle);
            if (uiRet != SUP300_SUCCESS)
            {
                // 함수가 실패했을 경우 에러 메시지 획득
                SUP300_GetErrorString(SUP300_LANGUAGE_ENGLISH, (UInt32)uiRet, RetMsg);
                return uiRet;
            }


            // At this point uiRet is the success code returned by SUP300_Close.
            return uiRet;
        }

        #endregion



    }
}
